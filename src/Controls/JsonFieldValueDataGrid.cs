namespace BelveNex.Plugins.Advanced.UI.Controls {
	using System.Collections;
	using BelveNex.Plugins.Advanced.Data;

	/// <summary>
	/// The grid of JSON paths and the values set at them (NewValue rows).
	/// </summary>
	public class JsonFieldValueDataGrid : NameValueDataGrid {
		/// <summary>
		/// The rows, under the name the JSON pane uses: the same list as NameValueList.
		/// </summary>
		public IList FieldValueList {
			get => NameValueList;
			set => NameValueList = value;
		}

		/// <summary>
		/// Every row needs a path: the first row without one is reported with the message through
		/// the parent pane, and the answer is false.
		/// </summary>
		public bool Validate( string message ) {
			foreach ( var row in FieldValueList )
				if ( row is NewValue value && string.IsNullOrWhiteSpace( value.Path ) )
					return ParentPropertyPane.Validate( dataGrid, false, message );
			return ParentPropertyPane.Validate( dataGrid, true, message );
		}
	}
}
