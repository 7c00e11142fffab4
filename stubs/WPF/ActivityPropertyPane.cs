// Stand-in for the host SDK's ActivityPropertyPane: the base of every property pane, with the
// host's two calls (LoadActivity, SaveActivity) and the host services a pane may ask for.
namespace BelveNex.Plugins.UI.WPF {
	using System.Collections.Generic;
	using System.Reflection;
	using System.Windows;
	using System.Windows.Controls;
	using Constructs.v11.Json;

	public class ActivityPropertyPane : UserControl {
		ActivityBinder binder;

		public event ActivityChangedEventHandler ActivityChanged;

		public event ActivityChangingEventHandler ActivityChanging;

		public event ActivityValidateEventHandler ActivityValidating;

		/// <summary>
		/// Type name -> markup of every type defined so far, shared by all panes.
		/// </summary>
		public static Dictionary<string, string> TypeDefinitions { get; } = new Dictionary<string, string>();

		/// <summary>
		/// The host's managed tasks, name -> ID; the host fills it.
		/// </summary>
		public static Dictionary<string, string> ManagedTasks { get; } = new Dictionary<string, string>();

		/// <summary>
		/// The action whose activity the pane shows, as the host handed it in.
		/// </summary>
		public object Action { get; private set; }

		bool AutowireBinder => GetType().GetCustomAttribute<ActivityPresentationAttribute>()?.AutowireBinder == true;

		/// <summary>
		/// The host shows an activity: for an autowired pane the binder becomes the DataContext
		/// first, then ActivityChanged is raised.
		/// </summary>
		public void LoadActivity( AmlParam parameters, ActivityBinder binder, object action ) {
			this.binder = binder;
			Action = action;
			if ( AutowireBinder )
				DataContext = binder;
			ActivityChanged?.Invoke( this, new ActivityChangedEventArgs { Parameters = parameters, Binder = binder } );
		}

		/// <summary>
		/// The host saves the activity: nothing is written unless ActivityValidating answers valid.
		/// </summary>
		public bool SaveActivity( AmlParam parameters ) {
			var validate = new ActivityValidateEventArgs();
			ActivityValidating?.Invoke( this, validate );
			if ( !validate.IsValid )
				return false;
			ActivityChanging?.Invoke( this, new ActivityChangingEventArgs { Parameters = parameters } );
			if ( AutowireBinder )
				binder?.Save( parameters, this );
			return true;
		}

		/// <summary>
		/// Marks the control with the message when the condition is false, clears the mark
		/// otherwise, and returns the condition.
		/// </summary>
		public bool Validate( FrameworkElement element, bool condition, string message ) {
			element.ToolTip = condition ? null : message;
			if ( !condition )
				element.Focus();
			return condition;
		}

		public string GetManagedTaskId( string name ) => name != null && ManagedTasks.TryGetValue( name, out var id ) ? id : null;

		/// <summary>
		/// The host's JSON picker: OK answers the typed path with the pairs it was given, Cancel
		/// answers a null path.
		/// </summary>
		public (string, List<KeyValuePair<string, string>>) LaunchJsonPicker( string name, JsonSelectType selectType = JsonSelectType.None,
			JsonPickerMode mode = JsonPickerMode.SingleSelect, List<KeyValuePair<string, string>> values = null ) {
			var path = PromptWindow.Ask( $"{name} ({selectType}, {mode})", string.Empty );
			return (path, path == null ? null : values ?? new List<KeyValuePair<string, string>>());
		}

		/// <summary>
		/// The host's BASIC editor: answers the edited script, or null when cancelled.
		/// </summary>
		public string EditBasic( string script ) => PromptWindow.Ask( "BASIC", script );
	}
}
