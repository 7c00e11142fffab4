/*
 * Edits the JSON delete-from activity in a WPF property pane. ActivityChanged binds the pane to a
 * JsonDeleteFromBinder, ActivityChanging saves the pane's values through it, and
 * ActivityValidating checks the required boxes. The index box is required only when the binder's
 * delete mode is Value. A button asks the JSON picker for a field path of the named object and
 * puts it in the path box.
 */
using System;
using System.Collections.ObjectModel;
using BelveNex.Plugins.Advanced.Actions;
using BelveNex.Plugins.Advanced.Activities.Type;
using BelveNex.Plugins.Advanced.Binders.Type;
using BelveNex.Plugins.UI;
using BelveNex.Plugins.UI.WPF;
using BelveNex.Resources.Plugins.Advanced;

namespace BelveNex.Plugins.Advanced.UI.Activities.Type
{
    /// <summary>
    /// Interaction logic for JsonDeleteFrom.xaml
    /// </summary>
    [ActivityPresentationAttribute(Presents = typeof(JsonDeleteFromActivity))]
    public partial class JsonDeleteFrom : ActivityPropertyPane
    {
        public JsonDeleteFromBinder Binder
        {
            get { return DataContext as JsonDeleteFromBinder; }
            set { DataContext = value; }
        }

        public ObservableCollection<string> TypeList = new ObservableCollection<string>();

        public JsonDeleteFrom()
        {
            InitializeComponent();

            ActivityChanged += DeleteFromEditor_ActivityChanged;
            ActivityChanging += DeleteFromEditor_ActivityChanging;
            ActivityValidating += DeleteFromEditor_ActivityValidating;
        }

        private void DeleteFromEditor_ActivityValidating(object sender, ActivityValidateEventArgs args)
        {
            args.IsValid = false;
            // This uses IsNullOrEmpty, so a name made only of spaces passes here, unlike the
            // trimmed check in the click handler.
            if (!Validate(txtObjectName, !String.IsNullOrEmpty(txtObjectName.Text), R.ErrorTypeMissingObjectName)) return;

            // The index is required only in Value mode; in every other JsonDeleteBy mode the index
            // box is not checked.
            if (Binder.JsonDeleteBy == JsonDeleteBy.Value)
                if (!Validate(txtIndexToDelete, !String.IsNullOrEmpty(txtIndexToDelete.Text), R.ErrorJsonMissingIndexToDelete)) return;


            args.IsValid = true;
        }

        private void DeleteFromEditor_ActivityChanging(object sender, ActivityChangingEventArgs args)
        {
            // This saves through the binder that ActivityChanged set, copying the pane's values
            // into args.Parameters.
            Binder.Save(args.Parameters, this);
        }

        private void DeleteFromEditor_ActivityChanged(object sender, ActivityChangedEventArgs args)
        {
            Binder = args.Binder as JsonDeleteFromBinder;
            expGeneral.IsExpanded = true;
        }

        private void btSelectField_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // The trimmed name is both checked and passed to the picker, so padding around the
            // name neither passes the check nor reaches the picker.
            var objectNameVar = txtObjectName.Text.Trim();
            if (!Validate(txtObjectName, !String.IsNullOrEmpty(objectNameVar), R.ErrorTypeMissingObjectName)) return;

            // FieldPath mode asks the picker for the path of a field rather than its value; a null
            // result leaves the path box unchanged.
            var (result, list) = LaunchJsonPicker(objectNameVar, BelveNex.Constructs.v11.Json.JsonSelectType.FieldPath);
            if (result != null)
            {
                txtJsonPath.Text = result;
            }
        }
    }
}
