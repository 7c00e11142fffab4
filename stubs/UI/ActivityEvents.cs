// Stand-in for the host SDK's activity events, raised on a property pane by the host.
namespace BelveNex.Plugins.UI {
	using System;

	public class ActivityChangedEventArgs : EventArgs {
		public AmlParam Parameters { get; set; }

		public ActivityBinder Binder { get; set; }
	}

	public class ActivityChangingEventArgs : EventArgs {
		public AmlParam Parameters { get; set; }
	}

	public class ActivityValidateEventArgs : EventArgs {
		public bool IsValid { get; set; }
	}

	public delegate void ActivityChangedEventHandler( object sender, ActivityChangedEventArgs args );

	public delegate void ActivityChangingEventHandler( object sender, ActivityChangingEventArgs args );

	public delegate void ActivityValidateEventHandler( object sender, ActivityValidateEventArgs args );
}
