/*
 * Property pane for the JSON create activity. ActivityChanged takes the binder from the event and
 * makes it the DataContext. ActivityChanging writes the pane's values back through that binder.
 * ActivityValidating rejects the change while the object name is empty.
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
    [ActivityPresentation(Presents = typeof(JsonCreateActivity))]
    public partial class JsonCreateEditor : ActivityPropertyPane
    {
        /// <summary>
        /// Hides the base Binder. The getter casts DataContext with as, so it yields null whenever
        /// DataContext holds any other type.
        /// </summary>
        public new JsonCreateBinder Binder { get => DataContext as JsonCreateBinder; set => DataContext = value; }
        public ObservableCollection<String> TypeList = new ObservableCollection<String>();

        public JsonCreateEditor()
        {
            InitializeComponent();

            ActivityChanged += JsonCreateEditor_ActivityChanged;
            ActivityChanging += JsonCreateEditor_ActivityChanging;
            ActivityValidating += JsonCreateEditor_ActivityValidating;
        }

        private void JsonCreateEditor_ActivityValidating(object sender, ActivityValidateEventArgs args)
        {
            // Starts invalid so that an early return leaves the activity rejected; only passing
            // the object-name check reaches IsValid = true.
            args.IsValid = false;
            if (!Validate(txtObjectName, !String.IsNullOrEmpty(txtObjectName.Text), PluginResources.ErrorTypeMissingObjectName)) return;

            args.IsValid = true;
        }


        private void JsonCreateEditor_ActivityChanging(object sender, ActivityChangingEventArgs args)
        {
            // Save is skipped when no JsonCreateBinder has been set.
            Binder?.Save(args.Parameters, this);
        }

        private void JsonCreateEditor_ActivityChanged(object sender, ActivityChangedEventArgs args)
        {
            Binder = args.Binder as JsonCreateBinder;
            expGeneral.IsExpanded = true;
        }

        private void txtJson_Loaded()
        {
        }
    }
}
