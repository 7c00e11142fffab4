/*
 * Editor pane for an authentication activity. It validates the password or the user name depending
 * on which radio button is checked. Because it cannot rely on binding for the password box, it
 * copies the password into the binder by hand when the activity is changing. When the activity
 * changes, it puts a stored password back into the box and expands the general section.
 */
using BelveNex.Plugins.UI;
using BelveNex.Plugins.Advanced.Activities.Security;
using BelveNex.Plugins.Advanced.Binders.Security;
using BelveNex.Plugins.Advanced.Actions;
using System.Windows;
using BelveNex.Resources.Plugins.Advanced;
using BelveNex.Plugins.UI.WPF.Controls;


namespace BelveNex.Plugins.Advanced.UI.Activities.Security
{
	[ActivityPresentation(Presents = typeof(AuthenticateActivity),AutowireBinder=true)]
	public partial class AuthenticateEditor : BelveNex.Plugins.UI.WPF.ActivityPropertyPane
	{
		#region Constructor Methods
		public AuthenticateEditor()
		{
			InitializeComponent();
			this.ActivityChanged += new ActivityChangedEventHandler(AuthenticateEditor_ActivityChanged);
			this.ActivityChanging += new ActivityChangingEventHandler(AuthenticateEditor_ActivityChanging);
			this.ActivityValidating += new ActivityValidateEventHandler(AuthenticateEditor_ActivityValidating);
		}
        #endregion

        #region IDE Event Methods
        void AuthenticateEditor_ActivityValidating(object sender, ActivityValidateEventArgs args)
        {
            // Unless a required check fails and returns early, the activity ends up valid. This
            // includes the case where neither radio button is checked, which enforces no field.
            args.IsValid = false;

            // IsChecked is a nullable bool, so comparing it with true treats null (indeterminate)
            // the same as unchecked.
            if (rdbEnterPassword.IsChecked == true)
            {
                if (!Validate(txtPassword, !string.IsNullOrEmpty(txtPassword.Password), R.ErrorSecurityAuthenticateMissingPassword)) return;
            }
            else if (rdbUserLoggedOn.IsChecked == true)
            {
                if (!Validate(txtUsername, !string.IsNullOrEmpty(txtUsername.Text), R.ErrorSecurityAuthenticateMissingUsername)) return;
            }
           
            args.IsValid = true;
        }
        void AuthenticateEditor_ActivityChanging(object sender, ActivityChangingEventArgs args)
        {
            if (rdbEnterPassword.IsChecked == true)
            {
                // PasswordBox.Password is not a dependency property and cannot be data-bound, so
                // the value is copied into the binder by hand.
                Binder.Password = txtPassword.Password;
            }

        }

        void AuthenticateEditor_ActivityChanged(object sender, ActivityChangedEventArgs args)
        {
            // A stored password is put back into the box only for the HideUsingPassword scope and
            // only when it is non-empty.
            if (Binder.SecurityAuthScope == SecurityAuthScopes.HideUsingPassword)
            {
                if (!string.IsNullOrEmpty(Binder.Password))
                {

                    txtPassword.Password = Binder.Password;
                }
            }
            expGeneral.IsExpanded = true;

        }
        #endregion

        public BelveNex.Plugins.Advanced.Binders.Security.AuthenticateBinder Binder
        {
            // The "as" cast returns null when DataContext holds another type, and callers here use
            // the result without a null check.
            get { return DataContext as BelveNex.Plugins.Advanced.Binders.Security.AuthenticateBinder; }
            set { DataContext = value; }
        }
    }

}
