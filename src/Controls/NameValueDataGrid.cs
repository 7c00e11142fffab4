namespace BelveNex.Plugins.Advanced.UI.Controls {
	using System.Collections;
	using System.Windows.Controls;
	using BelveNex.Plugins.UI.WPF;

	/// <summary>
	/// An editable grid of name/value rows (columns generated from the row type) over a list
	/// that a property pane hands in.
	/// </summary>
	public class NameValueDataGrid : UserControl {
		/// <summary>
		/// The inner grid; the panes set its ItemsSource to the same list as NameValueList.
		/// </summary>
		public readonly DataGrid dataGrid = new DataGrid {
			AutoGenerateColumns = true,
			CanUserAddRows = true,
			CanUserDeleteRows = true
		};

		public NameValueDataGrid() => Content = dataGrid;

		/// <summary>
		/// The pane that shows the grid, through which the grid reports its errors.
		/// </summary>
		public ActivityPropertyPane ParentPropertyPane { get; set; }

		/// <summary>
		/// The rows: the binder's list that the pane assigns.
		/// </summary>
		public IList NameValueList { get; set; }

		/// <summary>
		/// Removes every row.
		/// </summary>
		public void Reset() => NameValueList?.Clear();
	}

	/// <summary>
	/// The grid of a type's properties (Property rows).
	/// </summary>
	public class PropertyDataGrid : NameValueDataGrid { }

	/// <summary>
	/// The grid of a web-service method's arguments (Argument rows).
	/// </summary>
	public class ArgumentDataGrid : NameValueDataGrid { }
}
