// Stand-in for the host SDK's presentation types: the toolbox icons of an action and the
// attributes that tie a presentation or a property pane to what it presents.
namespace BelveNex.Plugins.UI {
	using System;
	using System.Drawing;

	/// <summary>
	/// The toolbox look of one action.
	/// </summary>
	public abstract class ActionPresentation {
		public abstract Icon ActionIcon16 { get; }

		public abstract Icon ActionIcon32 { get; }

		public abstract Icon ActionIcon48 { get; }

		public abstract Icon ActionIcon64 { get; }

		public abstract Icon ActionIconCombo { get; }

		public abstract string VectorDrawingBrush { get; }
	}

	[AttributeUsage( AttributeTargets.Class )]
	public class ActionPresentationAttribute : Attribute {
		public Type Presents { get; set; }
	}

	/// <summary>
	/// Marks a property pane; with AutowireBinder the host sets the pane's DataContext to the
	/// binder before ActivityChanged and saves the binder after ActivityChanging.
	/// </summary>
	[AttributeUsage( AttributeTargets.Class )]
	public class ActivityPresentationAttribute : Attribute {
		public Type Presents { get; set; }

		public bool AutowireBinder { get; set; }
	}

	/// <summary>
	/// Cuts one size out of a multi-size icon.
	/// </summary>
	public static class IconHelper {
		public static Icon GetSize16( Icon icon ) => new Icon( icon, 16, 16 );

		public static Icon GetSize32( Icon icon ) => new Icon( icon, 32, 32 );

		public static Icon GetSize48( Icon icon ) => new Icon( icon, 48, 48 );

		public static Icon GetSize64( Icon icon ) => new Icon( icon, 64, 64 );
	}
}
