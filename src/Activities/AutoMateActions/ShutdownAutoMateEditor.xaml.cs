/*
 * Property pane for ShutdownAutoMateActivity, whose DataContext holds the ShutdownAutoMateBinder
 * taken from each ActivityChanged event; ActivityChanging saves that binder into the event's
 * parameters, and ActivityValidating accepts every state, since it sets IsValid to false and then
 * straight to true.
 */
namespace BelveNex.Plugins.Advanced.UI.Activities.AutoMateActions {
	using System.Windows.Controls;
	using Plugins.UI;
	using Plugins.UI.WPF;
	using Plugins.UI.WPF.Controls;
	using Binders.AutoMateActions;

	[ActivityPresentation(Presents =typeof(Advanced.Activities.AutoMateActions.ShutdownAutoMateActivity), AutowireBinder = true)]
	public partial class ShutdownAutoMateEditor : ActivityPropertyPane {

		public ShutdownAutoMateEditor() {
			InitializeComponent();

			// Handlers are attached after InitializeComponent, which creates named controls such
			// as expGeneral that ActivityChanged then uses.
			ActivityChanged += ShutdownAutoMateEditor_ActivityChanged;
			ActivityChanging += ShutdownAutoMateEditor_ActivityChanging;
			ActivityValidating += ShutdownAutoMateEditor_ActivityValidating;
		}

		public ShutdownAutoMateBinder Binder {
			// Returns null through the as cast if DataContext is not a ShutdownAutoMateBinder,
			// which Save in the changing handler would then dereference.
			get => DataContext as ShutdownAutoMateBinder;
			set => DataContext = value;
		}

		void ShutdownAutoMateEditor_ActivityValidating( object sender,  ActivityValidateEventArgs args ) {
			args.IsValid = false;

            args.IsValid = true;
        }

		void ShutdownAutoMateEditor_ActivityChanging( object sender, ActivityChangingEventArgs args ) => Binder.Save( args.Parameters, this );

		void ShutdownAutoMateEditor_ActivityChanged( object sender, ActivityChangedEventArgs args ) {
			Binder = args.Binder as ShutdownAutoMateBinder;

			// After the activity is changed always expand the general settings to make the change in type obvious
			expGeneral.IsExpanded = true;
		}

	}
}
