/*
 * Edits the JSON set-values activity, whose values are rows of path, value and null flag shown in
 * a data grid. On load, the binder's PropertyList is handed to the grid as both its field list and
 * its item source. ActivityChanging saves through the binder. Validation checks the object name
 * and then the grid's own rows. The button sends the current rows to the JSON picker in multi-edit
 * mode and, if the picker returns a result, replaces PropertyList with the pairs it returns.
 */
using System;
using System.Collections.Generic;
using BelveNex.Constructs.v11.Json;
using BelveNex.Plugins.Advanced.Activities.Type;
using BelveNex.Plugins.Advanced.Binders.Type;
using BelveNex.Plugins.Advanced.Data;
using BelveNex.Plugins.UI;
using BelveNex.Plugins.UI.WPF;
using BelveNex.Resources.Plugins.Advanced;

namespace BelveNex.Plugins.Advanced.UI.Activities.Type
{
    /// <summary>
    /// Interaction logic for JsonSetValuesEditor.xaml
    /// </summary>
    [ActivityPresentationAttribute(Presents = typeof(JsonSetValuesActivity))]
    public partial class JsonSetValuesEditor : ActivityPropertyPane
    {
        public JsonSetValuesEditor()
        {
            InitializeComponent();
            // This gives the grid a reference to this pane before any activity events can fire.
            jsonFieldValueDataGrid.ParentPropertyPane = this;

            ActivityChanged += SetValuesEditor_ActivityChanged;
            ActivityChanging += SetValuesEditor_ActivityChanging;
            ActivityValidating += SetValuesEditor_ActivityValidating;
        }

        public JsonSetValuesBinder Binder
        {
            get { return DataContext as JsonSetValuesBinder; }
            set { DataContext = value; }
        }

        private void SetValuesEditor_ActivityValidating(object sender, ActivityValidateEventArgs args)
        {
            args.IsValid = false;
            if (!base.Validate(txtObjectName, !string.IsNullOrEmpty(txtObjectName.Text), R.ErrorTypeMissingObjectName)) return;
            // The grid runs its own row validation and reports failures with the missing-JSON-path
            // message.
            if (!jsonFieldValueDataGrid.Validate(R.ErrorTypeMissingJsonPath)) return;

            args.IsValid = true;
        }

        private void SetValuesEditor_ActivityChanging(object sender, ActivityChangingEventArgs args)
        {

            Binder.Save(args.Parameters, this);
        }

        private void SetValuesEditor_ActivityChanged(object sender, ActivityChangedEventArgs args)
        {
            Binder = args.Binder as JsonSetValuesBinder;
            // Both the grid's list and its inner DataGrid are given the binder's PropertyList, so
            // rows shown, rows validated and rows saved come from that one list.
            jsonFieldValueDataGrid.FieldValueList = Binder.PropertyList;
            jsonFieldValueDataGrid.dataGrid.ItemsSource = Binder.PropertyList;
            expGeneral.IsExpanded = true;
        }

        private void btnSetValues_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            var objNameVar = txtObjectName.Text.Trim();
            if (!base.Validate(txtObjectName, !string.IsNullOrEmpty(objNameVar), R.ErrorTypeMissingObjectName)) return;
            // The same two checks as validation run before the picker opens, so it is never opened
            // with a missing name or bad rows.
            if (!jsonFieldValueDataGrid.Validate(R.ErrorTypeMissingJsonPath)) return;

            List<KeyValuePair<string, string>> list = new List<KeyValuePair<string, string>>();
            foreach (var item in Binder.PropertyList)
            {
                // Rows flagged IsNull send null instead of their text. For example, a row with
                // Path "a.b", Value "x" and IsNull true is sent as ("a.b", null).
                list.Add(new KeyValuePair<string, string>(item.Path, item.IsNull ? null : item.Value));
            }

            // ViewMultiEdit lets the picker show and edit every pair at once; list2 holds the
            // pairs as the user left them.
            var (result, list2) = LaunchJsonPicker(objNameVar, JsonSelectType.FieldValue, JsonPickerMode.ViewMultiEdit, list);
            if (result != null)
            {
                // The list is rebuilt from list2, so rows removed in the picker are gone. A null
                // value maps back to IsNull true, which keeps null distinct from an empty string
                // through the picker.
                Binder.PropertyList.Clear();
                foreach (var item in list2)
                {
                    Binder.PropertyList.Add(new NewValue() { Path = item.Key, Value = item.Value, IsNull = item.Value == null });
                }
            }
        }
    }
}
