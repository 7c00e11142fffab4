// Stand-in for the host SDK's ActivityBinder, the base of every binder of the plug-in.
namespace BelveNex.Plugins.UI {
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Runtime.CompilerServices;

	/// <summary>
	/// Holds an activity's settings for a pane to bind to. Each public read-write property of a
	/// plain type is loaded from the parameter of the same name in upper case and saved back
	/// under it.
	/// </summary>
	public abstract class ActivityBinder : INotifyPropertyChanged {
		readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public event PropertyChangedEventHandler PropertyChanged;

		protected ActivityBinder( AmlParam parameters ) {
			foreach ( var property in AmlParam.Properties( GetType() ) )
				if ( parameters.Has( property.Name.ToUpperInvariant() ) )
					property.SetValue( this, AmlParam.FromText( parameters.GetString( property.Name.ToUpperInvariant() ), property.PropertyType ) );
		}

		/// <summary>
		/// Writes every property back into the parameters; the pane is the one being saved.
		/// </summary>
		public virtual void Save( AmlParam parameters, object pane ) {
			foreach ( var property in AmlParam.Properties( GetType() ) )
				parameters.Set( property.Name.ToUpperInvariant(), property.GetValue( this ) );
		}

		protected T Get<T>( [CallerMemberName] string name = null ) => values.TryGetValue( name, out var value ) ? (T)value : default( T );

		protected void Set<T>( T value, [CallerMemberName] string name = null ) {
			values[name] = value;
			PropertyChanged?.Invoke( this, new PropertyChangedEventArgs( name ) );
		}
	}
}
