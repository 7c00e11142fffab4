/*
 * Pins down the Utilities type-name checks: primitive means a plain built-in name such as String
 * or Int32, excluding Void and arrays, while array means an array of such primitives of any rank.
 */
namespace BelveNex.Plugins.Advanced.Tests {
	using Actions;
	using Xunit;

	public class UtilitiesTests {
		[Fact]
		public void PrimitiveAndArrayTypesAreToldApart() {
			Assert.True( Utilities.IsPrimitiveType( "String" ) );
			Assert.True( Utilities.IsPrimitiveType( "Int32" ) );
			Assert.False( Utilities.IsPrimitiveType( "Address" ) );
			Assert.False( Utilities.IsPrimitiveType( "Int32[]" ) );
			Assert.False( Utilities.IsPrimitiveType( "Void" ) );

			Assert.True( Utilities.IsArrayType( "Int32[]" ) );
			Assert.True( Utilities.IsArrayType( "String[,]" ) );
			Assert.False( Utilities.IsArrayType( "Address[]" ) );
			Assert.False( Utilities.IsArrayType( "Int32" ) );
		}
	}
}
