/*
 * Editor pane for a password-generation activity. Validation reads the mode from the combo box's
 * selected index and then requires a length for the Standard mode or a pattern for any other mode;
 * a result variable is required in every mode. When the activity changes, the general section is
 * expanded, and the advanced section is expanded too if any advanced option is already set.
 */
using BelveNex.Plugins.UI;
using BelveNex.Plugins.Advanced.Activities.Security;
using BelveNex.Plugins.Advanced.Binders.Security;
using BelveNex.Plugins.Advanced.Actions;
using BelveNex.Resources.Plugins.Advanced;

namespace BelveNex.Plugins.Advanced.UI.Activities.Security
{
	[ActivityPresentation(Presents = typeof(GeneratePasswordActivity),AutowireBinder=true)]
	public partial class GeneratePasswordEditor : BelveNex.Plugins.UI.WPF.ActivityPropertyPane
	{
		#region Constructor Methods
		public GeneratePasswordEditor()
		{
			InitializeComponent();
			this.ActivityChanged += new ActivityChangedEventHandler(GeneratePasswordEditor_ActivityChanged);
			this.ActivityChanging += new ActivityChangingEventHandler(GeneratePasswordEditor_ActivityChanging);
			this.ActivityValidating += new ActivityValidateEventHandler(GeneratePasswordEditor_ActivityValidating);
		}
		#endregion

        #region IDE Event Methods
        void GeneratePasswordEditor_ActivityValidating(object sender, ActivityValidateEventArgs args)
		{
			args.IsValid = false;
            // The selected index is cast straight to the enum, so this depends on the combo box
            // items being in the same order as the enum values.
            PasswordGenerationMode current = (PasswordGenerationMode)cmbGenerateUsing.SelectedIndex;

            if (current == PasswordGenerationMode.Standard)
            {
                // The text is only checked for being non-empty here. Whether it holds a number is
                // not checked.
                if (!Validate(txtLength, !string.IsNullOrEmpty(txtLength.Text), R.ErrorSecurityMissingLength)) return;
            }
            else
            {
                // Every mode other than Standard is validated for a pattern instead of a length.
                if (!Validate(txtPattern, !string.IsNullOrEmpty(txtPattern.Text), R.ErrorSecurityMissingPattern)) return;
            }
            // This check runs after the mode-specific check, so a missing length or pattern is
            // reported before a missing result variable.
            if (!Validate(cmbResultVariable, !string.IsNullOrEmpty(cmbResultVariable.Text), R.ErrorSecurityMissingResultVariable)) return;

           
			args.IsValid = true;
		}
		void GeneratePasswordEditor_ActivityChanging(object sender, ActivityChangingEventArgs args)
		{
        }
		void GeneratePasswordEditor_ActivityChanged(object sender, ActivityChangedEventArgs args)
		{
			expGeneral.IsExpanded=true;
            // If any advanced setting is in use, the advanced section is opened so that it is
            // visible when the activity loads: excluded characters turned on, repeats forbidden,
            // or an exclude list given.
            if ((Binder.bExclude == true) || (Binder.bNoRepeatingCharacters == true) || (!string.IsNullOrEmpty(Binder.Exclude)))
            {
                advancedGeneral.IsExpanded = true;
            }
		}
		#endregion

        public BelveNex.Plugins.Advanced.Binders.Security.GeneratePasswordBinder Binder
        {
            // The "as" cast yields null for any other DataContext type, and the Changed handler
            // reads Binder without checking for null.
            get { return DataContext as BelveNex.Plugins.Advanced.Binders.Security.GeneratePasswordBinder; }
            set { DataContext = value; }
        }
    }

}
