namespace BelveNex.Plugins.Advanced.Actions {
	using System;
	using System.Linq;
	using System.Text.RegularExpressions;

	public static class Utilities {
		/// <summary>
		/// True for the short name of a built-in type, such as "String" or "Int32".
		/// </summary>
		public static bool IsPrimitiveType( string typeName ) =>
			Enum.GetNames( typeof( BuildInTypes ) ).Any( name => name.StartsWith( "System_" ) && name.Substring( 7 ) == typeName );

		/// <summary>
		/// True for an array of a built-in type of any rank, such as "Int32[]" or "String[,]".
		/// </summary>
		public static bool IsArrayType( string typeName ) {
			var match = Regex.Match( typeName ?? string.Empty, @"^(\w+)\[,*\]$" );
			return match.Success && IsPrimitiveType( match.Groups[1].Value );
		}
	}
}
