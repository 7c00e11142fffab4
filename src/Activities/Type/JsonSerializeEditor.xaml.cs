/*
 * Property pane for the JSON serialize activity. ActivityChanged puts the host's binder in
 * DataContext, and ActivityChanging saves the pane through it. ActivityValidating requires the
 * object name first and then the JSON string field. The type combo box is bound to TypeList, which
 * is filled from the keys of TypeDefinitions when the list first opens.
 */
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

namespace BelveNex.Plugins.Advanced.UI.Activities.Type
{
    [ActivityPresentation(Presents = typeof(JsonSerializeActivity))]
    public partial class JsonSerializeEditor : ActivityPropertyPane
    {
        /// <summary>
        /// Assigning sets DataContext, so data bindings in the pane resolve against the new binder;
        /// reading yields null if DataContext is not a JsonSerializeBinder.
        /// </summary>
        public new JsonSerializeBinder Binder { get => DataContext as JsonSerializeBinder; set => DataContext = value; }
        public ObservableCollection<String> TypeList = new ObservableCollection<String>();

        public JsonSerializeEditor()
        {
            InitializeComponent();
            cmbType.ItemsSource = TypeList;
            ActivityChanged += JsonSerializeEditor_ActivityChanged;
            ActivityChanging += JsonSerializeEditor_ActivityChanging;
            ActivityValidating += JsonSerializeEditor_ActivityValidating;
        }

        private void JsonSerializeEditor_ActivityValidating(object sender, ActivityValidateEventArgs args)
        {
            // Defaults to invalid. Each failed Validate returns before IsValid becomes true, and
            // the object name is checked before the JSON string field.
            args.IsValid = false;
            if (!Validate(txtObjectName, !String.IsNullOrEmpty(txtObjectName.Text), PluginResources.ErrorTypeMissingObjectName)) return;
            if (!Validate(txtJsonStringContain, !String.IsNullOrEmpty(txtJsonStringContain.Text), PluginResources.ErrorExecuteDllFunctionMissingReturnVariable)) return;

            args.IsValid = true;
        }


        private void JsonSerializeEditor_ActivityChanging(object sender, ActivityChangingEventArgs args)
        {
            Binder.Save(args.Parameters, this);
        }

        private void JsonSerializeEditor_ActivityChanged(object sender, ActivityChangedEventArgs args)
        {
            Binder = args.Binder as JsonSerializeBinder;
            expGeneral.IsExpanded = true;
        }

        private void cmbType_DropDownOpened(object sender, RoutedEventArgs e)
        {
            // Guarded by Count so that repeated openings do not add each key again; once filled,
            // the list is not refreshed.
            if (TypeList.Count == 0)
            {
                foreach (String type in TypeDefinitions.Keys)
                {
                    TypeList.Add(type);
                }
            }
        }
    }
}
