/*
 * Property pane for the trigger-task activity. On load it binds a TriggerTaskBinder and copies the
 * stored password into the password box. Validation requires a managed task entry, and on change
 * the password is copied back before the binder saves the parameters. Unlike the enable/disable
 * editor, it writes no managed-task id into the parameters itself.
 */
using System.Windows;

using BelveNex.Plugins;
using BelveNex.Plugins.Advanced.Activities.TaskActions;
using BelveNex.Plugins.Advanced.Binders.TaskActions;
using BelveNex.Plugins.UI;
using BelveNex.Plugins.UI.WPF;
using BelveNex.Resources.Plugins.Advanced;

namespace BelveNex.Plugins.Advanced.UI.Activities.TaskActions
{
    /// <summary>
    /// Interaction logic for TriggerTaskEditor.xaml
    /// </summary>
    [ActivityPresentation(Presents = typeof(BelveNex.Plugins.Advanced.Activities.TaskActions.TriggerTaskActivity), AutowireBinder = true)]
    public partial class TriggerTaskEditor : ActivityPropertyPane
    {
        public TriggerTaskEditor()
        {
            InitializeComponent();
            this.ActivityChanged += new ActivityChangedEventHandler(TriggerTaskEditor_ActivityChanged);
            this.ActivityChanging += new ActivityChangingEventHandler(TriggerTaskEditor_ActivityChanging);
            this.ActivityValidating += new ActivityValidateEventHandler(TriggerTaskEditor_ActivityValidating);
        }

        public TriggerTaskBinder Binder
        {
            get { return this.DataContext as TriggerTaskBinder; }
            set { this.DataContext = value; }
        }

        private void TriggerTaskEditor_ActivityValidating(object sender, ActivityValidateEventArgs args)
        {
            // Defaults to rejected so the early return below keeps the pane invalid when no
            // managed task is entered.
            args.IsValid = false;

            if (!Validate(txtManagedTask, !string.IsNullOrEmpty(txtManagedTask.Text), R.ErrortxtManagedTaskMissing)) return;

            args.IsValid = true;
        }

        private void TriggerTaskEditor_ActivityChanging(object sender, ActivityChangingEventArgs args)
        {
            // The password is copied by hand because WPF does not bind PasswordBox.Password;
            // without this line the binder would keep the password loaded in ActivityChanged.
            Binder.TaskPassword = txtPassword.Password;
            Binder.Save(args.Parameters, this);
        }

        private void TriggerTaskEditor_ActivityChanged(object sender, ActivityChangedEventArgs args)
        {
            this.Binder = args.Binder as TriggerTaskBinder;
            // Binder must be non-null here; a binder of another type makes the cast yield null and
            // this line throw.
            txtPassword.Password = Binder.TaskPassword;
            this.expGeneral.IsExpanded = true;
        }
    }
}
