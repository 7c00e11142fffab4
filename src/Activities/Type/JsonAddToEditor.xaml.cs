/*
 * Property pane for a JSON add-to activity. When the host switches activities, the pane binds the
 * supplied binder as its DataContext. Before the activity changes, the binder saves parameters
 * from this pane. Validation checks the required inputs in a fixed order and stops at the first
 * failure. A button opens a JSON picker for the entered object name and copies the chosen node
 * path into the path box.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using BelveNex.Plugins;
using BelveNex.Plugins.UI;
using BelveNex.Plugins.UI.WPF;
using BelveNex.Plugins.Advanced.Activities.Type;
using BelveNex.Plugins.Advanced.Binders.Type;
using BelveNex.Constructs.v11.Json;
using System.Collections.ObjectModel;
using BelveNex.Plugins.UI.WPF.Controls;
using BelveNex.Plugins.Advanced.ActionWrappers;
using System.Reflection;
using BelveNex.Plugins.Advanced.Actions;
using BelveNex.Resources.Plugins.Advanced;

namespace BelveNex.Plugins.Advanced.UI.Activities.Type
{
    [ActivityPresentation(Presents = typeof(JsonAddToActivity))]
    public partial class JsonAddToEditor : ActivityPropertyPane
    {
        public ObservableCollection<string> TypeList = new ObservableCollection<string>();

        public JsonAddToEditor()
        {
            InitializeComponent();
            // Handlers are attached once here, so the host drives the pane through these three
            // events for its whole lifetime.
            ActivityChanged += AddToEditor_ActivityChanged;
            ActivityChanging += AddToEditor_ActivityChanging;
            ActivityValidating += AddToEditor_ActivityValidating;
        }

        public JsonAddToBinder Binder
        {
            get
            {
                // The "as" cast yields null when the DataContext holds anything other than a
                // JsonAddToBinder.
                return DataContext as JsonAddToBinder;
            }
            set
            {
                DataContext = value;
            }
        }

        private void AddToEditor_ActivityValidating(object sender, ActivityValidateEventArgs args)
        {
            // Starts invalid so that each early return leaves the activity rejected; only passing
            // every check reaches the assignment to true.
            args.IsValid = false;
            if (!Validate(txtObjectName, !string.IsNullOrEmpty(txtObjectName.Text), R.ErrorTypeMissingObjectName)) return;
            // The index box is required only when the target is a position inside the JSON.
            if (Binder.JsonWhereToAdd == JsonWhereToAdd.InToJsonIndex)
                if (!Validate(txtIndexToAdd, !string.IsNullOrEmpty(txtIndexToAdd.Text), R.ErrorJsonMissingIndexToAddTo)) return;
            // The value checks run only when the binder is not marked IsNull, and each check
            // applies only to its selected JSON type.
            if (!Binder.IsNull && Binder.JsonTypes == JsonTypes.JsonField)
                if (!Validate(txtFieldValue, !string.IsNullOrEmpty(txtFieldValue.Text), R.ErrorJsonMissingValueToAdd)) return;
            if (!Binder.IsNull && Binder.JsonTypes == JsonTypes.JsonBoolean)
                if (!Validate(cmbJsonBoolean, !string.IsNullOrEmpty(cmbJsonBoolean.Text), R.ErrorJsonMissingValue)) return;
            if (!Binder.IsNull && Binder.JsonTypes == JsonTypes.JsonObject)
                if (!Validate(txtObjectValueToAdd, !string.IsNullOrEmpty(txtObjectValueToAdd.Text), R.ErrorJsonObjectFieldEmpty)) return;
            args.IsValid = true;
        }

        private void AddToEditor_ActivityChanging(object sender, ActivityChangingEventArgs args)
        {
            Binder.Save(args.Parameters, this);
        }

        private void AddToEditor_ActivityChanged(object sender, ActivityChangedEventArgs args)
        {
            Binder = args.Binder as JsonAddToBinder;
            expGeneral.IsExpanded = true;
        }

        private void btSelectField_Click(object sender, RoutedEventArgs e)
        {
            // Trimming makes a whitespace-only name fail the emptiness check.
            string jsonObjectName = txtObjectName.Text.Trim();
            if (!Validate(txtObjectName, !string.IsNullOrEmpty(jsonObjectName), R.ErrorTypeMissingObjectName)) return;

            //Bring up Json Picker
            (string JsonPath, var MappedVarsList) = LaunchJsonPicker(jsonObjectName, BelveNex.Constructs.v11.Json.JsonSelectType.Node);
            // A null path from the picker leaves the existing path text unchanged.
            if (JsonPath != null)
            {
                txtJsonPath.Text = JsonPath;
            }
        }
    }
}
