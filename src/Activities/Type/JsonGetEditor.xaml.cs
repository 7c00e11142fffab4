/*
 * Property pane for the JSON get activity. ActivityChanged stores the host's binder as
 * DataContext, and ActivityChanging saves through it. ActivityValidating needs an object name plus
 * either a dataset name or a result variable. The select-field button opens a JSON picker for the
 * named object and copies the chosen path into txtJsonPath. TypeList is filled lazily from
 * TypeDefinitions when the type list opens.
 */
using BelveNex.Plugins;
using BelveNex.Plugins.Advanced.Binders.Type;
using BelveNex.Plugins.UI;
using BelveNex.Plugins.UI.WPF;
using BelveNex.Plugins.UI.WPF.Controls;
using System.Windows;
using PluginResources = BelveNex.Resources.Plugins.Advanced.R;
using System.Collections.ObjectModel;
using System.Windows.Controls;
using System;
using BelveNex.Plugins.Advanced.Activities.Type;
using BelveNex.Constructs.v11.Json;

namespace BelveNex.Plugins.Advanced.UI.Activities.Type
{
    [ActivityPresentation(Presents = typeof(JsonGetActivity))]
    public partial class JsonGetEditor : ActivityPropertyPane
    {
        public new JsonGetBinder Binder { get => DataContext as JsonGetBinder; set => DataContext = value; }
        public ObservableCollection<String> TypeList = new ObservableCollection<String>();

        public JsonGetEditor()
        {
            InitializeComponent();

            ActivityChanged += JsonGetEditor_ActivityChanged;
            ActivityChanging += JsonGetEditor_ActivityChanging;
            ActivityValidating += JsonGetEditor_ActivityValidating;
        }

        private void JsonGetEditor_ActivityValidating(object sender, ActivityValidateEventArgs args)
        {
            args.IsValid = false;
            if (!Validate(txtObjectName, !String.IsNullOrEmpty(txtObjectName.Text), PluginResources.ErrorTypeMissingObjectName)) return;

            // A result variable is demanded only when the dataset name is empty. With
            // txtDatasetName set to "Orders", the && short-circuits and cmbResultVariable is never
            // checked.
            if (String.IsNullOrEmpty(txtDatasetName.Text) && !Validate(cmbResultVariable, !String.IsNullOrEmpty(cmbResultVariable.Text), PluginResources.ErrorExecuteDllFunctionMissingReturnVariable)) return;

            args.IsValid = true;
        }

        private void JsonGetEditor_ActivityChanging(object sender, ActivityChangingEventArgs args)
        {
            Binder.Save(args.Parameters, this);
        }

        private void JsonGetEditor_ActivityChanged(object sender, ActivityChangedEventArgs args)
        {
            Binder = args.Binder as JsonGetBinder;
            expGeneral.IsExpanded = true;
        }
        private void cmbType_DropDownOpened(object sender, RoutedEventArgs e)
        {
            if (TypeList.Count == 0)
            {
                foreach (String type in TypeDefinitions.Keys)
                {
                    TypeList.Add(type);
                }
            }
        }
        private void btSelectField_Click(object sender, RoutedEventArgs e)
        {

            // Trimmed so that a name made only of spaces counts as empty, and the picker receives
            // the name without padding.
            String objectName = txtObjectName.Text.Trim();
            if (!Validate(txtObjectName, !String.IsNullOrEmpty(objectName), PluginResources.ErrorTypeMissingObjectName)) return;
            // The flags are combined with bitwise OR, so Value, Child and Grandchild go to the
            // picker as a single JsonSelectType argument.
            var (jsonPath, columns)= LaunchJsonPicker( objectName, JsonSelectType.Value|JsonSelectType.Child|JsonSelectType.Grandchild);
            
            // A null path leaves the current txtJsonPath text unchanged.
            if (jsonPath != null)
            {
                txtJsonPath.Text = jsonPath;
            }
        }
    }
}
