namespace BelveNex.Plugins.Advanced.Example {
	using System;
	using System.Linq;
	using System.Reflection;
	using System.Windows;
	using System.Windows.Controls;
	using Plugins.UI;
	using Plugins.UI.WPF;

	/// <summary>
	/// Does the host's part: lists what the plug-in offers, or shows one pane for an activity and
	/// prints the markup it saves.
	/// </summary>
	static class Program {
		const string Panes = "BelveNex.Plugins.Advanced.UI.Activities.";

		[STAThread]
		static int Main( string[] args ) {
			var plugin = typeof( UI.Actions.BasicScriptPresentation ).Assembly;
			if ( args.Length == 0 ) {
				foreach ( var type in plugin.GetTypes() ) {
					var action = type.GetCustomAttribute<ActionPresentationAttribute>();
					if ( action != null )
						Console.WriteLine( $"action {action.Presents.Name}: {type.Name}" );
					var activity = type.GetCustomAttribute<ActivityPresentationAttribute>();
					if ( activity != null )
						Console.WriteLine( $"pane {type.FullName.Replace( Panes, "" )}: {activity.Presents.FullName}" );
				}
				return 0;
			}

			var paneType = plugin.GetTypes().Single( t => t.FullName == Panes + args[0] && t.IsSubclassOf( typeof( ActivityPropertyPane ) ) );
			var activityType = paneType.GetCustomAttribute<ActivityPresentationAttribute>().Presents;
			var binderName = activityType.FullName.Replace( ".Activities.", ".Binders." ).Replace( "Activity", "Binder" );
			var parameters = args.Length > 1 ? AmPluginComponent.CreateParam( args[1] ) : new AmlParam();
			var binder = (ActivityBinder)Activator.CreateInstance( activityType.Assembly.GetType( binderName, true ), parameters );

			var pane = (ActivityPropertyPane)Activator.CreateInstance( paneType );
			pane.LoadActivity( parameters, binder, null );
			var ok = new Button { Content = "OK", IsDefault = true };
			var panel = new DockPanel();
			DockPanel.SetDock( ok, Dock.Bottom );
			panel.Children.Add( ok );
			panel.Children.Add( pane );
			var window = new Window { Title = paneType.Name, Content = panel, Width = 500, Height = 600 };
			ok.Click += ( s, e ) => {
				if ( pane.SaveActivity( parameters ) ) {
					Console.WriteLine( parameters.Markup );
					window.Close();
				}
			};
			return new Application().Run( window );
		}
	}
}
