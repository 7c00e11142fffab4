// Stand-in for the host SDK's AmlParam: an activity's parameters kept as XML markup.
namespace BelveNex.Plugins {
	using System;
	using System.Collections.Generic;
	using System.Globalization;
	using System.Linq;
	using System.Reflection;
	using System.Xml.Linq;

	/// <summary>
	/// An activity's parameters: named values are attributes of one element, lists of objects are
	/// its child elements, one per object, named after the object's type.
	/// </summary>
	public class AmlParam {
		readonly XElement root;

		public AmlParam() : this( new XElement( "AMPARAM" ) ) { }

		internal AmlParam( XElement root ) => this.root = root;

		public string Markup => root.ToString( SaveOptions.DisableFormatting );

		public bool Has( string name ) => root.Attribute( name ) != null;

		public string GetString( string name ) => (string)root.Attribute( name );

		/// <summary>
		/// Stores the value as text; a null value removes the entry.
		/// </summary>
		public void Set( string name, object value ) => root.SetAttributeValue( name, ToText( value ) );

		/// <summary>
		/// Reads back every child object of type T, filling its public properties from the
		/// attributes of the same name.
		/// </summary>
		public List<T> GetObjects<T>() where T : new() {
			var list = new List<T>();
			foreach ( var element in root.Elements( typeof( T ).Name ) ) {
				var item = new T();
				foreach ( var property in Properties( typeof( T ) ) ) {
					var attribute = element.Attribute( property.Name );
					if ( attribute != null )
						property.SetValue( item, FromText( attribute.Value, property.PropertyType ) );
				}
				list.Add( item );
			}
			return list;
		}

		/// <summary>
		/// Replaces the child objects of type T with the given ones.
		/// </summary>
		public void SetObjects<T>( IEnumerable<T> items ) {
			root.Elements( typeof( T ).Name ).Remove();
			foreach ( var item in items ) {
				var element = new XElement( typeof( T ).Name );
				foreach ( var property in Properties( typeof( T ) ) )
					element.SetAttributeValue( property.Name, ToText( property.GetValue( item ) ) );
				root.Add( element );
			}
		}

		internal static IEnumerable<PropertyInfo> Properties( Type type ) =>
			type.GetProperties( BindingFlags.Public | BindingFlags.Instance ).Where( p => p.CanRead && p.CanWrite && IsSimple( p.PropertyType ) );

		internal static bool IsSimple( Type type ) => type.IsEnum || type.IsPrimitive || type == typeof( string ) || type == typeof( decimal ) || type == typeof( DateTime );

		internal static string ToText( object value ) => value == null ? null : Convert.ToString( value, CultureInfo.InvariantCulture );

		internal static object FromText( string text, Type type ) =>
			type.IsEnum ? Enum.Parse( type, text ) : Convert.ChangeType( text, type, CultureInfo.InvariantCulture );
	}

	/// <summary>
	/// Stand-in for the host's component base: only the markup reader the plug-in calls.
	/// </summary>
	public static class AmPluginComponent {
		public static AmlParam CreateParam( string markup ) => new AmlParam( XElement.Parse( markup ) );
	}
}
