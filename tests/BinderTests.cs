namespace BelveNex.Plugins.Advanced.Tests {
	using System.Linq;
	using Actions;
	using Binders.Type;
	using Data;
	using Xunit;

	public class BinderTests {
		[Fact]
		public void BinderLoadsAndSavesTextBoolAndEnum() {
			// The binder reads its values from the param at construction, so these markup
			// attribute names must match the keys that Save writes for the round trip to hold.
			var binder = new JsonAddToBinder( AmPluginComponent.CreateParam( "<AMPARAM OBJECTNAME=\"order\" ISNULL=\"True\" JSONWHERETOADD=\"InToJsonIndex\" />" ) );
			Assert.Equal( "order", binder.ObjectName );
			Assert.True( binder.IsNull );
			Assert.Equal( JsonWhereToAdd.InToJsonIndex, binder.JsonWhereToAdd );

			binder.ObjectName = "invoice";
			var saved = new AmlParam();
			binder.Save( saved, null );
			Assert.Equal( "invoice", saved.GetString( "OBJECTNAME" ) );
			// Bool and enum values are saved in their .NET text form ("True", "InToJsonIndex"),
			// the same form the markup uses.
			Assert.Equal( "True", saved.GetString( "ISNULL" ) );
			Assert.Equal( "InToJsonIndex", saved.GetString( "JSONWHERETOADD" ) );
		}

		[Fact]
		public void DefinedTypeReadsBackAsCreateObjectReadsIt() {
			var binder = new DefineBinder( new AmlParam() ) { CustomTypeName = "Address" };
			binder.PropertyList.Add( new Property { Name = "City", Type = "String" } );
			binder.PropertyList.Add( new Property { Name = "Zip", Type = "Int32[]" } );
			var saved = new AmlParam();
			binder.Save( saved, null );

			// The list is read back through the generic GetObjects path rather than through
			// DefineBinder, so the saved layout must serve both readers.
			var properties = AmPluginComponent.CreateParam( saved.Markup ).GetObjects<Property>();
			Assert.Equal( new[] { "City:String", "Zip:Int32[]" }, properties.Select( p => p.Name + ":" + p.Type ) );
			Assert.Equal( "Address", new DefineBinder( AmPluginComponent.CreateParam( saved.Markup ) ).CustomTypeName );
		}

		[Fact]
		public void DerivedBinderKeepsOnlyTheKeyOfItsMode() {
			var saved = new AmlParam();
			// Both paths are set, so the test shows that Save keeps only the one the mode uses.
			var binder = new DerivedBinder( saved ) { Define = DerivedMode.WebService, WsdlUrl = "calc.wsdl", DllFilePath = "types.dll" };
			binder.Save( saved, null );
			Assert.Equal( "calc.wsdl", saved.GetString( "WSDLURL" ) );
			Assert.False( saved.Has( "DLLFILEPATH" ) );

			binder.Define = DerivedMode.DLL;
			// Saving again into the same param must also remove the key the previous mode wrote.
			binder.Save( saved, null );
			Assert.Equal( "types.dll", saved.GetString( "DLLFILEPATH" ) );
			Assert.False( saved.Has( "WSDLURL" ) );
		}

		[Fact]
		public void SetValuesListKeepsNullRows() {
			var binder = new JsonSetValuesBinder( new AmlParam() );
			binder.PropertyList.Add( new NewValue { Path = "a.b", IsNull = true } );
			binder.PropertyList.Add( new NewValue { Path = "a.c", Value = "1" } );
			var saved = new AmlParam();
			binder.Save( saved, null );

			var rows = new JsonSetValuesBinder( AmPluginComponent.CreateParam( saved.Markup ) ).PropertyList;
			// A null row keeps IsNull and comes back with an empty Value, hence "a.b::True".
			Assert.Equal( new[] { "a.b::True", "a.c:1:False" }, rows.Select( r => $"{r.Path}:{r.Value}:{r.IsNull}" ) );
		}
	}
}
