/*
 * Checks that the JSON presentation is tagged as presenting the JSON action, and that its four
 * toolbox icons are square at 16, 32, 48 and 64 pixels.
 */
namespace BelveNex.Plugins.Advanced.Tests {
	using System;
	using System.Linq;
	using System.Reflection;
	using Plugins.UI;
	using Xunit;

	public class PresentationTests {
		[Fact]
		public void ToolboxPresentationHandsOverEverySize() {
			var type = typeof( UI.Actions.JsonPresentation );
			Assert.Equal( typeof( Actions.JsonAction ), type.GetCustomAttribute<ActionPresentationAttribute>().Presents );
			// The presentation is created through reflection, so it needs a public parameterless
			// constructor.
			var presentation = (ActionPresentation)Activator.CreateInstance( type );

			var icons = new[] { presentation.ActionIcon16, presentation.ActionIcon32, presentation.ActionIcon48, presentation.ActionIcon64 };
			Assert.Equal( new[] { 16, 32, 48, 64 }, icons.Select( i => i.Width ) );
			Assert.Equal( new[] { 16, 32, 48, 64 }, icons.Select( i => i.Height ) );
		}
	}
}
