/*
 * Edits the JSON get-size activity in a WPF property pane. The pane binds to a JsonGetSizeBinder
 * when an activity is loaded and saves through it when the activity changes. Validation requires
 * an object name and a result variable, in that order. A button fills the path box with a field
 * path picked from the named object.
 */
using BelveNex.Plugins.Advanced.Activities.Type;
using BelveNex.Plugins.Advanced.Binders.Type;
using BelveNex.Plugins.UI;
using BelveNex.Plugins.UI.WPF;
using BelveNex.Resources.Plugins.Advanced;

namespace BelveNex.Plugins.Advanced.UI.Activities.Type
{
    /// <summary>
    /// Interaction logic for JsonGetSizeEditor.xaml
    /// </summary>
    [ActivityPresentationAttribute(Presents = typeof(JsonGetSizeActivity))]
    public partial class JsonGetSizeEditor : ActivityPropertyPane
    {
        public JsonGetSizeEditor()
        {
            InitializeComponent();

            ActivityChanged += GetSizeEditor_ActivityChanged;
            ActivityChanging += GetSizeEditor_ActivityChanging;
            ActivityValidating += GetSizeEditor_ActivityValidating;
        }

        public JsonGetSizeBinder Binder
        {
            get { return DataContext as JsonGetSizeBinder; }
            set { DataContext = value; }
        }

        private void GetSizeEditor_ActivityValidating(object sender, ActivityValidateEventArgs args)
        {
            // The activity starts out invalid so that either failed check leaves it rejected.
            args.IsValid = false;

            // The object name is checked before the result variable, so only the first missing
            // item is reported. Text of only spaces passes both checks.
            if (!base.Validate(txtObjectName, !string.IsNullOrEmpty(txtObjectName.Text), R.ErrorTypeMissingObjectName)) return;
            // The combo's Text is checked, so a typed variable name counts as well as one picked
            // from the list.
            if (!base.Validate(cmbResultVariable, !string.IsNullOrEmpty(cmbResultVariable.Text), R.ErrorExecuteDllFunctionMissingReturnVariable)) return;

            args.IsValid = true;
        }

        private void GetSizeEditor_ActivityChanging(object sender, ActivityChangingEventArgs args)
        {
            Binder.Save(args.Parameters, this);
        }

        /// <summary>
        /// Every load replaces the data context with the new binder and opens the general section.
        /// </summary>
        private void GetSizeEditor_ActivityChanged(object sender, ActivityChangedEventArgs args)
        {
            Binder = args.Binder as JsonGetSizeBinder;
            expGeneral.IsExpanded = true;
        }

        private void btSelectField_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            var objNameVar = txtObjectName.Text.Trim();
            if (!base.Validate(txtObjectName, !string.IsNullOrEmpty(objNameVar), R.ErrorTypeMissingObjectName)) return;
            // The picker gets the trimmed name in FieldPath mode; on a null result the path box
            // keeps its old text.
            var (result, list) = LaunchJsonPicker(objNameVar, BelveNex.Constructs.v11.Json.JsonSelectType.FieldPath);
            if (result != null)
            {
                txtJsonPath.Text = result;
            }
        }
    }
}
