namespace BelveNex.Plugins.Advanced.Data {
	using System;
	using System.CodeDom;
	using System.CodeDom.Compiler;
	using System.Collections.Generic;
	using System.IO;
	using System.Linq;
	using System.Net;
	using System.Runtime.InteropServices;
	using System.Text;
	using System.Text.RegularExpressions;
	using System.Web.Services.Description;
	using Microsoft.CSharp;

	/// <summary>
	/// Compiles C# source in memory: model classes from files, and SOAP client proxies from WSDL.
	/// </summary>
	public static class DynamicCompiler {
		/// <summary>
		/// Compiles the C# files against the references and returns the exported types, ordered by
		/// the file that declares them; null if the compile has errors. A reference given by file
		/// name only is taken from the runtime's folder or its Facades sub-folder.
		/// </summary>
		public static IEnumerable<Type> CompileAndGetExportedTypes( string[] references, string[] files ) {
			var parameters = new CompilerParameters { GenerateInMemory = true, GenerateExecutable = false };
			parameters.ReferencedAssemblies.AddRange( ( references ?? new string[ 0 ] ).Select( ResolveReference ).ToArray() );

			CompilerResults results;
			using ( var provider = new CSharpCodeProvider() )
				results = provider.CompileAssemblyFromFile( parameters, files );
			if ( results.Errors.HasErrors )
				return null;

			var texts = files.Select( File.ReadAllText ).ToArray();
			return results.CompiledAssembly.GetExportedTypes()
				.OrderBy( t => DeclaringFileIndex( t, texts ) )
				.ToList();
		}

		/// <summary>
		/// Builds a SOAP client proxy from the WSDL at the http(s) URL or file path and returns its
		/// types; throws with a message when no code comes of it or the code does not compile.
		/// </summary>
		public static Type[] GetTypesFromWsdl( string url ) {
			var description = ReadServiceDescription( url );
			var importer = new ServiceDescriptionImporter {
				ProtocolName = "Soap",
				Style = ServiceDescriptionImportStyle.Client,
				CodeGenerationOptions = System.Xml.Serialization.CodeGenerationOptions.GenerateProperties
			};
			importer.AddServiceDescription( description, null, null );

			var ns = new CodeNamespace();
			var unit = new CodeCompileUnit();
			unit.Namespaces.Add( ns );
			var warnings = importer.Import( ns, unit );
			if ( ( warnings & ServiceDescriptionImportWarnings.NoCodeGenerated ) != 0 || ns.Types.Count == 0 )
				throw new Exception( $"No proxy code could be generated from the WSDL ({warnings})." );

			var parameters = new CompilerParameters( new[] { "System.dll", "System.Xml.dll", "System.Web.Services.dll" } ) {
				GenerateInMemory = true,
				GenerateExecutable = false
			};
			CompilerResults results;
			using ( var provider = new CSharpCodeProvider() )
				results = provider.CompileAssemblyFromDom( parameters, unit );
			if ( results.Errors.HasErrors ) {
				var message = new StringBuilder( "The proxy generated from the WSDL does not compile:" );
				foreach ( CompilerError error in results.Errors )
					if ( !error.IsWarning )
						message.AppendLine().Append( error.ErrorText );
				throw new Exception( message.ToString() );
			}
			return results.CompiledAssembly.GetTypes();
		}

		static string ResolveReference( string reference ) {
			if ( !string.IsNullOrEmpty( Path.GetDirectoryName( reference ) ) )
				return reference;
			var runtime = RuntimeEnvironment.GetRuntimeDirectory();
			var path = Path.Combine( runtime, reference );
			if ( File.Exists( path ) )
				return path;
			var facade = Path.Combine( runtime, "Facades", reference );
			return File.Exists( facade ) ? facade : reference;
		}

		static int DeclaringFileIndex( Type type, string[] texts ) {
			var name = type.Name;
			var tick = name.IndexOf( '`' );
			if ( tick >= 0 )
				name = name.Substring( 0, tick );
			var declaration = new Regex( @"\b(class|struct|interface|enum|delegate\s+\S+)\s+@?" + Regex.Escape( name ) + @"\b" );
			for ( var i = 0; i < texts.Length; i++ )
				if ( declaration.IsMatch( texts[ i ] ) )
					return i;
			return texts.Length;
		}

		static ServiceDescription ReadServiceDescription( string url ) {
			if ( Uri.TryCreate( url, UriKind.Absolute, out var uri ) && ( uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps ) ) {
				using ( var client = new WebClient { UseDefaultCredentials = true } )
				using ( var stream = client.OpenRead( uri ) )
					return ServiceDescription.Read( stream );
			}
			return ServiceDescription.Read( uri != null && uri.IsFile ? uri.LocalPath : url );
		}
	}
}
