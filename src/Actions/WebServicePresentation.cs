/*
 * Provides WebServiceAction's icons, chosen by the ActionPresentation attribute; every property is
 * expression-bodied, so each read calls IconHelper again on R.ActionWebService for the sized icons
 * or returns that resource for the combo.
 */
using System.Drawing;

namespace BelveNex.Plugins.Advanced.UI.Actions {
	using Resources.Plugins.Advanced;
	using Plugins.UI;

	[ActionPresentation(Presents = typeof(Advanced.Actions.WebServiceAction))]
	public class WebServicePresentation : ActionPresentation {
		
		public override Icon ActionIcon16 => IconHelper.GetSize16(R.ActionWebService);

		public override Icon ActionIcon32 => IconHelper.GetSize32(R.ActionWebService);

		public override Icon ActionIcon48 => IconHelper.GetSize48(R.ActionWebService);

		public override Icon ActionIcon64 => IconHelper.GetSize64(R.ActionWebService);

		public override Icon ActionIconCombo => R.ActionWebService;

		public override string VectorDrawingBrush => string.Empty;
	}
}
