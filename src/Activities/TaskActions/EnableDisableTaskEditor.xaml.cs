/*
 * Property pane for the enable/disable task activity, following the same load, validate and save
 * event cycle as the other task editors. On load, ActivityChanged sets the binder and copies its
 * stored password into the password box, because WPF cannot data-bind PasswordBox.Password and the
 * value has to be moved by hand. Validation requires a managed task entry. On save, the entry's
 * resolved id is written into the parameters under MANAGEDTASKID, and the password is copied back
 * before the binder saves.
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
    /// Interaction logic for EnableDisableTaskEditor.xaml
    /// </summary>
    [ActivityPresentation(Presents = typeof(BelveNex.Plugins.Advanced.Activities.TaskActions.EnableDisableTaskActivity), AutowireBinder = true)]
    public partial class EnableDisableTaskEditor : ActivityPropertyPane
    {
        public EnableDisableTaskEditor()
        {
            InitializeComponent();
            this.ActivityChanged += new ActivityChangedEventHandler(EnableDisableTaskEditor_ActivityChanged);
            this.ActivityChanging += new ActivityChangingEventHandler(EnableDisableTaskEditor_ActivityChanging);
            this.ActivityValidating += new ActivityValidateEventHandler(EnableDisableTaskEditor_ActivityValidating);
        }

        public EnableDisableTaskBinder Binder
        {
            get { return this.DataContext as EnableDisableTaskBinder; }
            set { this.DataContext = value; }
        }

        private void EnableDisableTaskEditor_ActivityValidating(object sender, ActivityValidateEventArgs args)
        {
            args.IsValid = false;

            if (!Validate(txtManagedTask, !string.IsNullOrEmpty(txtManagedTask.Text), R.ErrortxtManagedTaskMissing)) return;

            args.IsValid = true;
        }

        private void EnableDisableTaskEditor_ActivityChanging(object sender, ActivityChangingEventArgs args)
        {
            AmlParam p = args.Parameters;

            // GetManagedTaskId turns the displayed task text into an id; when it returns null or
            // empty, MANAGEDTASKID is not set at all.
            string id = this.GetManagedTaskId(txtManagedTask.Text);
            
            if (!string.IsNullOrEmpty(id)) p.Set("MANAGEDTASKID", id);

            // The password is pushed into the binder before Save so that Save sees what the user
            // typed rather than the value loaded in ActivityChanged.
            Binder.TaskPassword = txtPassword.Password;

            Binder.Save(args.Parameters, this);
        }

        private void EnableDisableTaskEditor_ActivityChanged(object sender, ActivityChangedEventArgs args)
        {
            this.Binder = args.Binder as EnableDisableTaskBinder;
            // Binder is read right after the cast; if args.Binder was not an
            // EnableDisableTaskBinder, this line throws on a null Binder.
            txtPassword.Password = Binder.TaskPassword;
            this.expGeneral.IsExpanded = true;
        }
    }
}
