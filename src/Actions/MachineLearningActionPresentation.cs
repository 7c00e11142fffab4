/*
 * Binds MachineLearningAction to its icons via the ActionPresentation attribute; the four sized
 * icons each call the IconHelper method for their size with R.ActionMachineLearning, and the combo
 * icon returns R.ActionMachineLearning without going through IconHelper.
 */
using System.Drawing;

namespace BelveNex.Plugins.Advanced.UI.Actions {
	using Resources.Plugins.Advanced;
	using Plugins.UI;

	[ActionPresentation(Presents = typeof(Advanced.Actions.MachineLearningAction))]
	public class MachineLearningActionPresentation : ActionPresentation {

		public override Icon ActionIcon16 => IconHelper.GetSize16(R.ActionMachineLearning);

		public override Icon ActionIcon32 => IconHelper.GetSize32(R.ActionMachineLearning);

		public override Icon ActionIcon48 => IconHelper.GetSize48(R.ActionMachineLearning);

		public override Icon ActionIcon64 => IconHelper.GetSize64(R.ActionMachineLearning);

		public override Icon ActionIconCombo => R.ActionMachineLearning;

		public override string VectorDrawingBrush => string.Empty;
	}
}
