/*
 * Provides JsonAction's icons through the ActionPresentation attribute, reusing the R.ActionType
 * resource that TypePresentation also uses; IconHelper produces the sized icons and the combo icon
 * is the resource as stored.
 */
using System.Drawing;

namespace BelveNex.Plugins.Advanced.UI.Actions {
	using Advanced.Actions;
	using Resources.Plugins.Advanced;
	using Plugins.UI;

	[ActionPresentation(Presents = typeof(JsonAction))]
	public class JsonPresentation : ActionPresentation {
		
		public override Icon ActionIcon16 => IconHelper.GetSize16(R.ActionType);

		public override Icon ActionIcon32 => IconHelper.GetSize32(R.ActionType);

		public override Icon ActionIcon48 => IconHelper.GetSize48(R.ActionType);

		public override Icon ActionIcon64 => IconHelper.GetSize64(R.ActionType);

		public override Icon ActionIconCombo => R.ActionType;

		public override string VectorDrawingBrush => string.Empty;
	}
}
