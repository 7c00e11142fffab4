/*
 * Property pane for WriteToLogActivity, bound through a WriteToLogBinder kept in DataContext.
 * ActivityChanged installs the binder from the event and expands the general section,
 * ActivityChanging saves the binder into the event's parameters, and ActivityValidating rejects
 * the activity while the log text box is empty.
 */
namespace BelveNex.Plugins.Advanced.UI.Activities.AutoMateActions {
	using System.Windows.Controls;
	using Resources.Plugins.Advanced;
	using Plugins.UI;
	using Plugins.UI.WPF;
	using Plugins.UI.WPF.Controls;
	using Binders.AutoMateActions;

	[ActivityPresentation(Presents = typeof(Advanced.Activities.AutoMateActions.WriteToLogActivity), AutowireBinder = true)]
	public partial class WriteToLogEditor : ActivityPropertyPane {

		public WriteToLogEditor() {
			InitializeComponent();

			ActivityChanged += WriteToLogEditor_ActivityChanged;
			ActivityChanging += WriteToLogEditor_ActivityChanging;
			ActivityValidating += WriteToLogEditor_ActivityValidating;
		}

		public WriteToLogBinder Binder {
			// Null when DataContext holds anything other than a WriteToLogBinder, so
			// ActivityChanged must have supplied one before the changing handler calls Save.
			get => DataContext as WriteToLogBinder;
			set => DataContext = value;
		}

		void WriteToLogEditor_ActivityValidating( object sender, ActivityValidateEventArgs args ) {
			// Defaults to invalid; a null or empty txtLog makes Validate fail and the return keeps
			// that default, so only a non-empty log text reaches the true assignment.
			args.IsValid = false;
			
            if ( !Validate( txtLog, !string.IsNullOrEmpty( txtLog.Text ), R.ErrortxtLogMissing ) )
				return;

			args.IsValid = true;
		}

		void WriteToLogEditor_ActivityChanging( object sender, ActivityChangingEventArgs args ) => Binder.Save( args.Parameters, this );

		void WriteToLogEditor_ActivityChanged( object sender, ActivityChangedEventArgs args ) {
			Binder = args.Binder as WriteToLogBinder;

			// After the activity is changed always expand the general settings to make the change in type obvious
			expGeneral.IsExpanded = true;
		}

	}
}
