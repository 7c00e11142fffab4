namespace BelveNex.Plugins.Advanced.UI.Controls {
	using System.Globalization;
	using System.Linq;
	using System.Reflection;
	using System.Windows;
	using System.Windows.Controls;
	using BelveNex.Plugins.Advanced.Data;
	using BelveNex.Plugins.UI;
	using BelveNex.Plugins.UI.WPF;
	using BelveNex.Resources.Plugins.Advanced;
	using Host = BelveNex.Plugins.UI.WPF.Controls;

	/// <summary>
	/// The web-service connection settings saved with an activity (user name, password, timeout
	/// in seconds), and the loading of types from a WSDL or a DLL.
	/// </summary>
	public class WebServiceControl : UserControl {
		const string UserNameKey = "WSUSERNAME";
		const string PasswordKey = "WSPASSWORD";
		const string TimeoutKey = "WSTIMEOUT";

		readonly Host.TextBox txtUserName = new Host.TextBox();
		readonly Host.PasswordBox txtPassword = new Host.PasswordBox();
		readonly Host.TextBox txtTimeout = new Host.TextBox();

		public WebServiceControl() {
			var grid = new Grid();
			grid.ColumnDefinitions.Add( new ColumnDefinition { Width = GridLength.Auto } );
			grid.ColumnDefinitions.Add( new ColumnDefinition() );
			AddRow( grid, "User name:", txtUserName );
			AddRow( grid, "Password:", txtPassword );
			AddRow( grid, "Timeout (seconds):", txtTimeout );
			Content = grid;
		}

		/// <summary>
		/// A timeout, when given, must be a whole number of seconds; otherwise the timeout box is
		/// marked through the pane and the answer is false.
		/// </summary>
		public bool Validate( ActivityPropertyPane pane ) {
			var timeout = txtTimeout.Text;
			var valid = string.IsNullOrWhiteSpace( timeout ) || int.TryParse( timeout,
				NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite, CultureInfo.InvariantCulture, out _ );
			return pane.Validate( txtTimeout, valid, R.ErrorInvalidTimeout );
		}

		/// <summary>
		/// Writes the settings into the activity's parameters.
		/// </summary>
		public void Save( AmlParam parameters, object action ) {
			parameters.Set( UserNameKey, txtUserName.Text );
			parameters.Set( PasswordKey, txtPassword.Password );
			parameters.Set( TimeoutKey, txtTimeout.Text.Trim() );
		}

		/// <summary>
		/// Reads the settings back from the activity's parameters; an absent one is empty.
		/// </summary>
		public void Load( ActivityChangedEventArgs args, object action ) {
			var parameters = args.Parameters;
			txtUserName.Text = parameters.GetString( UserNameKey ) ?? string.Empty;
			txtPassword.Password = parameters.GetString( PasswordKey );
			txtTimeout.Text = parameters.GetString( TimeoutKey ) ?? string.Empty;
		}

		/// <summary>
		/// The types of the SOAP client proxy compiled from the WSDL at the address or path.
		/// </summary>
		public System.Type[] GetTypesFromWsdl( string url ) => DynamicCompiler.GetTypesFromWsdl( url );

		/// <summary>
		/// The proxy type of the WSDL whose full name is the given one, or null.
		/// </summary>
		public System.Type GetTypeFromWsdl( string url, string type ) => GetTypesFromWsdl( url ).FirstOrDefault( t => t.FullName == type );

		/// <summary>
		/// The public types of the library at the path.
		/// </summary>
		public System.Type[] GetTypesFromDLL( string path ) => Assembly.LoadFrom( path ).GetExportedTypes();

		/// <summary>
		/// The public type of the library whose full name is the given one, or null.
		/// </summary>
		public System.Type GetTypeFromDLL( string path, string type ) => GetTypesFromDLL( path ).FirstOrDefault( t => t.FullName == type );

		static void AddRow( Grid grid, string label, FrameworkElement input ) {
			var row = grid.RowDefinitions.Count;
			grid.RowDefinitions.Add( new RowDefinition { Height = GridLength.Auto } );
			var text = new TextBlock { Text = label, VerticalAlignment = VerticalAlignment.Center, Margin = new Thickness( 0, 0, 5, 5 ) };
			Grid.SetRow( text, row );
			grid.Children.Add( text );
			input.Margin = new Thickness( 0, 0, 0, 5 );
			Grid.SetRow( input, row );
			Grid.SetColumn( input, 1 );
			grid.Children.Add( input );
		}
	}
}
