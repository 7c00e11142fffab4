/*
 * Property pane for the call-function activity. When an activity is loaded, ActivityChanged makes
 * the supplied CallFunctionBinder the DataContext. ActivityValidating requires a function name
 * before the edit is accepted, and ActivityChanging hands the parameters to the binder to save.
 * The Binder property is only a typed view of DataContext, so the other handlers depend on
 * ActivityChanged having first set a binder of the right type.
 */
using System.Windows;

using BelveNex.Plugins;
using BelveNex.Plugins.Advanced.Activities.TaskActions;
using BelveNex.Plugins.Advanced.Binders.TaskActions;
using BelveNex.Plugins.Advanced.UI.Activities.TaskActions;
using BelveNex.Plugins.UI;
using BelveNex.Plugins.UI.WPF;
using BelveNex.Resources.Plugins.Advanced;

namespace BelveNex.Plugins.Advanced.UI.Activities.TaskActions
{
    /// <summary>
    /// Interaction logic for CallFunctionEditor.xaml
    /// </summary>
    [ActivityPresentation(Presents = typeof(BelveNex.Plugins.Advanced.Activities.TaskActions.CallFunctionActivity), AutowireBinder = true)]
    public partial class CallFunctionEditor : ActivityPropertyPane
    {
        public CallFunctionEditor()
        {
            InitializeComponent();
            // All three handlers are wired in the constructor so they are in place before the
            // framework raises any activity event on this pane.
            this.ActivityChanged += new ActivityChangedEventHandler(CallFunctionEditor_ActivityChanged);
            this.ActivityChanging += new ActivityChangingEventHandler(CallFunctionEditor_ActivityChanging);
            this.ActivityValidating += new ActivityValidateEventHandler(CallFunctionEditor_ActivityValidating);
        }

        public CallFunctionBinder Binder
        {
            // The as cast yields null when DataContext holds something other than a
            // CallFunctionBinder, and Binder.Save in the changing handler would then throw.
            get { return this.DataContext as CallFunctionBinder; }
            set { this.DataContext = value; }
        }

        private void CallFunctionEditor_ActivityValidating(object sender, ActivityValidateEventArgs args)
        {
            // Starts as rejected so the early return below leaves the pane invalid; only passing
            // the function-name check reaches the true assignment.
            args.IsValid = false;

            if (!Validate(txtFunctionName, !string.IsNullOrEmpty(txtFunctionName.Text), R.ErrorFunctionNameMissing)) return;

            args.IsValid = true;
        }

        private void CallFunctionEditor_ActivityChanging(object sender, ActivityChangingEventArgs args)
        {
            Binder.Save(args.Parameters, this);
        }

        private void CallFunctionEditor_ActivityChanged(object sender, ActivityChangedEventArgs args)
        {
            this.Binder = args.Binder as CallFunctionBinder;           
            this.expGeneral.IsExpanded = true;
        }
    }
}
