/*
 * Presents TaskAction, named in the ActionPresentation attribute, with icons taken from
 * R.ActionTask: IconHelper supplies the 16, 32, 48 and 64 sized versions and the combo icon is the
 * resource unchanged.
 */
using System.Drawing;

namespace BelveNex.Plugins.Advanced.UI.Actions {
	using Resources.Plugins.Advanced;
	using Plugins.UI;

	[ActionPresentation(Presents = typeof(Advanced.Actions.TaskAction))]
	public class TaskActionPresentation : ActionPresentation {
		
		public override Icon ActionIcon16 => IconHelper.GetSize16( R.ActionTask );

		public override Icon ActionIcon32 => IconHelper.GetSize32( R.ActionTask );

		public override Icon ActionIcon48 => IconHelper.GetSize48( R.ActionTask );

		public override Icon ActionIcon64 => IconHelper.GetSize64( R.ActionTask );

		public override Icon ActionIconCombo => R.ActionTask;

		public override string VectorDrawingBrush => string.Empty;
	}
}
