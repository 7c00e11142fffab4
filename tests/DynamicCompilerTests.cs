/*
 * Checks that DynamicCompiler compiles C# source files from the Data folder beside the test
 * binaries and returns their exported types in the order the files were given. A compile failure
 * must yield null, not an exception. A WSDL file must yield a SOAP client proxy type. Helpers
 * build paths under the test output folder and flatten a type's properties into name:type strings
 * for comparison.
 */
namespace BelveNex.Plugins.Advanced.Tests {
	using System;
	using System.IO;
	using System.Linq;
	using BelveNex.Plugins.Advanced.Data;
	using Xunit;

	public class DynamicCompilerTests {
		static string DataPath( params string[] parts ) =>
			Path.Combine( new[] { AppDomain.CurrentDomain.BaseDirectory, "Data" }.Concat( parts ).ToArray() );

		/// <summary>
		/// The netstandard facade is referenced by name, and the ML.NET data assembly is taken from
		/// the test output folder.
		/// </summary>
		static readonly string[] ModelReferences = { "netstandard.dll", Path.Combine( AppDomain.CurrentDomain.BaseDirectory, "Microsoft.ML.Data.dll" ) };

		static string[] Describe( Type type ) =>
			type.GetProperties().Select( p => p.Name + ":" + p.PropertyType.Name ).ToArray();

		[Fact]
		public void ModelFilesGiveInputThenOutput() {
			var types = DynamicCompiler.CompileAndGetExportedTypes( ModelReferences,
				new[] { DataPath( "Model", "ModelInput.cs" ), DataPath( "Model", "ModelOutput.cs" ) } ).ToList();

			Assert.Equal( new[] { "ModelInput", "ModelOutput" }, types.Select( t => t.Name ) );
			Assert.Equal( new[] { "Text:String", "Score:Single" }, Describe( types.First() ) );
			Assert.Equal( new[] { "Prediction:Boolean", "Probability:Single[]" }, Describe( types.Last() ) );

			// Swapping the file order must swap the order of the returned types.
			var reversed = DynamicCompiler.CompileAndGetExportedTypes( ModelReferences,
				new[] { DataPath( "Model", "ModelOutput.cs" ), DataPath( "Model", "ModelInput.cs" ) } );
			Assert.Equal( new[] { "ModelOutput", "ModelInput" }, reversed.Select( t => t.Name ) );
		}

		[Fact]
		public void CompileErrorGivesNull() {
			Assert.Null( DynamicCompiler.CompileAndGetExportedTypes( ModelReferences, new[] { DataPath( "Broken.txt" ) } ) );
		}

		[Fact]
		public void WsdlGivesSoapProxyWithOperationFirst() {
			var proxy = DynamicCompiler.GetTypesFromWsdl( DataPath( "Calculator.wsdl" ) )
				.Single( t => t.BaseType.FullName == "System.Web.Services.Protocols.SoapHttpClientProtocol" );

			// Relies on GetMethods listing the declared operation before any inherited members.
			var add = proxy.GetMethods().First();
			Assert.Equal( "Add", add.Name );
			Assert.Equal( typeof( int ), add.ReturnType );
			Assert.Equal( new[] { "a:Int32", "b:Int32" }, add.GetParameters().Select( p => p.Name + ":" + p.ParameterType.Name ) );
		}
	}
}
