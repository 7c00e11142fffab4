/*
 * Property pane for BackupAutoMateActivity that edits the activity through a BackupAutoMateBinder
 * held in DataContext. When the host switches activity, the binder from the event becomes the
 * DataContext; before a change, that binder saves into the event's parameters; validation requires
 * a non-empty archive file name.
 */
namespace BelveNex.Plugins.Advanced.UI.Activities.AutoMateActions {
	using System.Windows.Controls;
	using Resources.Plugins.Advanced;
	using Plugins.UI;
	using Plugins.UI.WPF;
	using Plugins.UI.WPF.Controls;
	using Binders.AutoMateActions;

	[ActivityPresentation(Presents = typeof(Advanced.Activities.AutoMateActions.BackupAutoMateActivity), AutowireBinder = true)]
	public partial class BackupAutoMateEditor : ActivityPropertyPane {

		public BackupAutoMateEditor() {
			InitializeComponent();

			ActivityChanged += BackupAutoMateEditor_ActivityChanged;
			ActivityChanging += BackupAutoMateEditor_ActivityChanging;
			ActivityValidating += BackupAutoMateEditor_ActivityValidating;
		}

		public BackupAutoMateBinder Binder {
			// The as cast yields null when DataContext is not a BackupAutoMateBinder, so the Save
			// call in the changing handler needs ActivityChanged to have set a matching binder
			// first.
			get => DataContext as BackupAutoMateBinder;
			set => DataContext = value;
		}

		void BackupAutoMateEditor_ActivityValidating( object sender,  ActivityValidateEventArgs args ) {
			// Starts invalid so the early return below leaves the activity rejected; only passing
			// the archive file check reaches the true assignment.
			args.IsValid = false;
			
            if ( !Validate( txtArchiveFile, !string.IsNullOrEmpty( txtArchiveFile.Text ), R.ErrortxtArchiveFileMissing ) )
				return;

			args.IsValid = true;
		}

		void BackupAutoMateEditor_ActivityChanging( object sender, ActivityChangingEventArgs args ) => Binder.Save( args.Parameters, this );

		void BackupAutoMateEditor_ActivityChanged( object sender, ActivityChangedEventArgs args ) {
			Binder = args.Binder as BackupAutoMateBinder;

			// After the activity is changed always expand the general settings to make the change in type obvious
			expGeneral.IsExpanded = true;
		}

	}
}
