/*
 * Supplies the icons for AutoMateAction, which the ActionPresentation attribute ties to this
 * class; each sized icon asks IconHelper for the matching size of R.ActionAutoMate, and the combo
 * icon returns that resource unchanged.
 */
namespace BelveNex.Plugins.Advanced.UI.Actions {
	using System.Drawing;
	using Resources.Plugins.Advanced;
	using Plugins.UI;

	[ActionPresentation( Presents = typeof( Advanced.Actions.AutoMateAction ) )]
	public class AutoMateActionPresentation : ActionPresentation {

		public override Icon ActionIcon16 => IconHelper.GetSize16( R.ActionAutoMate );

		public override Icon ActionIcon32 => IconHelper.GetSize32( R.ActionAutoMate );

		public override Icon ActionIcon48 => IconHelper.GetSize48( R.ActionAutoMate );

		public override Icon ActionIcon64 => IconHelper.GetSize64( R.ActionAutoMate );

		public override Icon ActionIconCombo => R.ActionAutoMate;

		public override string VectorDrawingBrush => string.Empty;
	}
}
