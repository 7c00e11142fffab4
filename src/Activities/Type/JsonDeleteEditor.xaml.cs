/*
 * Edits the settings of the JSON delete activity in a WPF property pane. The constructor wires
 * three host events. ActivityChanged makes the incoming binder the pane's data context.
 * ActivityChanging writes the pane's values back through that binder. ActivityValidating passes
 * only when both the object name and the field path hold visible text. A picker button fills the
 * path box from the named object.
 */
using System;
using BelveNex.Plugins.Advanced.Activities.Type;
using BelveNex.Plugins.Advanced.Binders.Type;
using BelveNex.Plugins.UI;
using BelveNex.Plugins.UI.WPF;
using BelveNex.Resources.Plugins.Advanced;

namespace BelveNex.Plugins.Advanced.UI.Activities.Type
{
    /// <summary>
    /// Interaction logic for JsonDeleteEditor.xaml
    /// </summary>
    [ActivityPresentationAttribute(Presents = typeof(JsonDeleteActivity))]
    public partial class JsonDeleteEditor : ActivityPropertyPane
    {
        public JsonDeleteEditor()
        {
            InitializeComponent();

            // ActivityChanged is what sets Binder, so the Changing handler can save only after an
            // activity has been loaded.
            ActivityChanged += DeleteFieldEditor_ActivityChanged;
            ActivityChanging += DeleteFieldEditor_ActivityChanging;
            ActivityValidating += DeleteFieldEditor_ActivityValidating;
        }

        public JsonDeleteBinder Binder
        {
            // This is null whenever the data context is not a JsonDeleteBinder, for example before
            // any activity is loaded.
            get { return DataContext as JsonDeleteBinder; }
            set { DataContext = value; }
        }

        private void DeleteFieldEditor_ActivityValidating(object sender, ActivityValidateEventArgs args)
        {
            // The activity starts out invalid so that every early return rejects it; only reaching
            // the end marks it valid.
            args.IsValid = false;

            // The checks stop at the first failure, so a missing name hides the path error. Text
            // made only of spaces counts as missing.
            if(!base.Validate(txtObjectName, !string.IsNullOrWhiteSpace(txtObjectName.Text), R.ErrorTypeMissingObjectName)) return;
            if(!base.Validate(txtJsonPath, !string.IsNullOrWhiteSpace(txtJsonPath.Text), R.ErrorTypeMissionFieldPath)) return;

            args.IsValid = true;
        }

        private void DeleteFieldEditor_ActivityChanging(object sender, ActivityChangingEventArgs args)
        {
            // When no binder has been set, nothing is saved.
            Binder?.Save(args.Parameters, this);
        }

        private void DeleteFieldEditor_ActivityChanged(object sender, ActivityChangedEventArgs args)
        {
            // A binder of another type gives null here, which clears the data context.
            Binder = args.Binder as JsonDeleteBinder;
            expGeneral.IsExpanded = true;
        }

        private void btnSelectField_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // The name is trimmed, so a name of only spaces fails the check and the picker gets
            // the bare name.
            string objNameVar = txtObjectName.Text.Trim();
            if (!base.Validate(txtObjectName, !string.IsNullOrWhiteSpace(objNameVar), R.ErrorTypeMissingObjectName)) return;

            var (result, list) = LaunchJsonPicker(objNameVar);
            // A null result means nothing was picked, and the existing path stays as it was.
            if (result != null)
            {
                txtJsonPath.Text = result;
            }
        }
    }
}
