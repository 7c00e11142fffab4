/*
 * Property pane for the stop-task activity that binds a StopTaskBinder on load and saves through
 * it on change. Input is checked only when the binder's StopTaskColumns is Custom. In that mode
 * the pane is rejected when both the custom error field and the custom error text field are empty,
 * and filling either one is enough.
 */
using System.Windows;

using BelveNex.Plugins;
using BelveNex.Plugins.Advanced.Actions;
using BelveNex.Plugins.Advanced.Activities.TaskActions;
using BelveNex.Plugins.Advanced.Binders.TaskActions;
using BelveNex.Plugins.UI;
using BelveNex.Plugins.UI.WPF;
using BelveNex.Resources.Plugins.Advanced;

namespace BelveNex.Plugins.Advanced.UI.Activities.TaskActions
{
    /// <summary>
    /// Interaction logic for StopTaskEditor.xaml
    /// </summary>
    [ActivityPresentation(Presents = typeof(BelveNex.Plugins.Advanced.Activities.TaskActions.StopTaskActivity), AutowireBinder = true)]
    public partial class StopTaskEditor : ActivityPropertyPane
    {
        public StopTaskEditor()
        {
            InitializeComponent();
            this.ActivityChanged += new ActivityChangedEventHandler(StopTaskEditor_ActivityChanged);
            this.ActivityChanging += new ActivityChangingEventHandler(StopTaskEditor_ActivityChanging);
            this.ActivityValidating += new ActivityValidateEventHandler(StopTaskEditor_ActivityValidating);
        }

        public StopTaskBinder Binder
        {
            get { return this.DataContext as StopTaskBinder; }
            set { this.DataContext = value; }
        }

        private void StopTaskEditor_ActivityValidating(object sender, ActivityValidateEventArgs args)
        {
            args.IsValid = false;
            // For any mode other than Custom, no field is checked and this handler sets the pane
            // valid.
            if (Binder.StopTaskColumns == StopTaskColumns.Custom)
            {
                // Example: an empty error field with filled error text skips this block and
                // validates. When both are empty, Validate gets a false condition with the
                // custom-error message, and IsValid stays false when it returns false.
                if (string.IsNullOrEmpty(txtCustomeError.Text) && string.IsNullOrEmpty(txtCustomeErrorText.Text))
                {
                    if (!Validate(txtCustomeError, !string.IsNullOrEmpty(txtCustomeError.Text), R.ErrortxtCustomeErrorMissing)) return;
                }
            }
          
            args.IsValid = true;
        }

        private void StopTaskEditor_ActivityChanging(object sender, ActivityChangingEventArgs args)
        {
            // No fields are copied by hand here; the binder alone writes the parameters.
            Binder.Save(args.Parameters, this);
        }

        private void StopTaskEditor_ActivityChanged(object sender, ActivityChangedEventArgs args)
        {
            this.Binder = args.Binder as StopTaskBinder;
            this.expGeneral.IsExpanded = true;
        }
    }
}
