/*
 * Property pane for the start-task activity that shows one of two layouts depending on
 * InfoManager.IsBPA. The BPA panel has a single task file field. In the Automate panel, the
 * binder's TaskColumns choice decides whether a file path or a managed task is required. IsBPA is
 * read in the constructor and again in every handler, so the visible panel, the fields validated
 * and the fields copied into the binder stay matched. Outside BPA mode, the password and the
 * resolved managed-task id are moved into the binder before it saves the parameters.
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
    /// Interaction logic for StartTaskEditor.xaml
    /// </summary>
    [ActivityPresentation(Presents = typeof(BelveNex.Plugins.Advanced.Activities.TaskActions.StartTaskActivity), AutowireBinder = true)]
    public partial class StartTaskEditor : ActivityPropertyPane
    {
        public StartTaskEditor()
        {
            InitializeComponent();
            this.ActivityChanged += new ActivityChangedEventHandler(StartTaskEditor_ActivityChanged);
            this.ActivityChanging += new ActivityChangingEventHandler(StartTaskEditor_ActivityChanging);
            this.ActivityValidating += new ActivityValidateEventHandler(StartTaskEditor_ActivityValidating);

            // Exactly one of the two panels is left visible; the other is collapsed so it takes no
            // layout space.
            if (InfoManager.IsBPA)
            {
                BPA.Visibility = Visibility.Visible;
                Automate.Visibility = Visibility.Collapsed;
            }
            else
            {
                Automate.Visibility = Visibility.Visible;
                BPA.Visibility = Visibility.Collapsed;
            }
        }

        public StartTaskBinder Binder
        {
            get { return this.DataContext as StartTaskBinder; }
            set { this.DataContext = value; }
        }

        private void StartTaskEditor_ActivityValidating(object sender, ActivityValidateEventArgs args)
        {
            args.IsValid = false;

            if (InfoManager.IsBPA)
            {
                if (!Validate(txtTaskFileBPA, !string.IsNullOrEmpty(txtTaskFileBPA.Text), R.ErrortxtTaskFileMissing)) return;
            }
            else
            {
                // The two TaskColumns checks are independent ifs; a value that is neither Path nor
                // ID passes validation with no field required.
                if (Binder.TaskColumns == TaskColumns.Path)
                {
                    if (!Validate(txtTaskFile, !string.IsNullOrEmpty(txtTaskFile.Text), R.ErrortxtTaskFileMissing)) return;
                
                }

                if (Binder.TaskColumns == TaskColumns.ID)
                {
                    if (!Validate(txtManagedTask, !string.IsNullOrEmpty(txtManagedTask.Text), R.ErrortxtManagedTaskMissing)) return;
                }
            }
           
            args.IsValid = true;
        }

        private void StartTaskEditor_ActivityChanging(object sender, ActivityChangingEventArgs args)
        {
            if (!InfoManager.IsBPA)
            {
                Binder.TaskPassword = txtPassword.Password;

                // The lookup runs only when the task text is non-empty, and TaskID is overwritten
                // only when an id comes back, so a failed lookup keeps the binder's previous
                // TaskID.
                if (!string.IsNullOrEmpty(txtManagedTask.Text))
                {
                    string id = this.GetManagedTaskId(txtManagedTask.Text);
                
                    if (!string.IsNullOrEmpty(id))
                    {
                        Binder.TaskID = id;
                    }
                }
                Binder.Save(args.Parameters, this);
            }

            // This save runs in both modes, so in BPA mode it is the only point where the
            // parameters are written.
            Binder.Save(args.Parameters, this);
        }

        private void StartTaskEditor_ActivityChanged(object sender, ActivityChangedEventArgs args)
        {
            this.Binder = args.Binder as StartTaskBinder;
            // The password box belongs to the Automate panel, so it is filled only in that mode.
            if (!InfoManager.IsBPA) 
            {
                txtPassword.Password = Binder.TaskPassword; 
            }
            this.expGeneral.IsExpanded = true;
        }
    }
}
