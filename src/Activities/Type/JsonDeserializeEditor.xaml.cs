/*
 * Property pane for the JSON deserialize activity. The host raises ActivityChanged to hand over a
 * binder, which becomes the DataContext, and ActivityChanging saves edits through it.
 * ActivityValidating requires both the JSON string field and the object name. The type combo box
 * shows TypeList, which is filled from the keys of TypeDefinitions the first time its list opens.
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
    [ActivityPresentation(Presents = typeof(JsonDeserializeActivity))]
    public partial class JsonDeserializeEditor : ActivityPropertyPane
    {
        public new JsonDeserializeBinder Binder { get => DataContext as JsonDeserializeBinder; set => DataContext = value; }
        public ObservableCollection<String> TypeList = new ObservableCollection<String>();

        public JsonDeserializeEditor()
        {
            InitializeComponent();
            // Binding to the ObservableCollection lets items added later in cmbType_DropDownOpened
            // appear in the list that is already open.
            cmbType.ItemsSource = TypeList;
            ActivityChanged += JsonDeserializeEditor_ActivityChanged;
            ActivityChanging += JsonDeserializeEditor_ActivityChanging;
            ActivityValidating += JsonDeserializeEditor_ActivityValidating;
        }

        private void JsonDeserializeEditor_ActivityValidating(object sender, ActivityValidateEventArgs args)
        {
            args.IsValid = false;

            // The checks run in order and stop at the first failure, so an empty JSON string is
            // reported before a missing object name.
            if (!Validate(txtJsonStringContain, !String.IsNullOrEmpty(txtJsonStringContain.Text), PluginResources.DeserializejsonStringtxt)) return;
            if (!Validate(txtObjectName, !String.IsNullOrEmpty(txtObjectName.Text), PluginResources.ErrorTypeMissingObjectName)) return;


            args.IsValid = true;
        }


        private void JsonDeserializeEditor_ActivityChanging(object sender, ActivityChangingEventArgs args)
        {
            Binder.Save(args.Parameters, this);
        }

        private void JsonDeserializeEditor_ActivityChanged(object sender, ActivityChangedEventArgs args)
        {
            Binder = args.Binder as JsonDeserializeBinder;
            expGeneral.IsExpanded = true;
        }

        private void cmbType_DropDownOpened(object sender, RoutedEventArgs e)
        {
            // Fills the list only once. Later openings find Count above zero and keep the existing
            // entries, so keys added to TypeDefinitions afterwards are not shown.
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
