// Stand-in for the host's JSON constructs that the plug-in names.
namespace BelveNex.Constructs.v11 {
	/// <summary>
	/// The kinds of value a JSON field can be given.
	/// </summary>
	public enum JsonTypes {
		Text,
		Number,
		Boolean,
		Array,
		Object
	}
}

namespace BelveNex.Constructs.v11.Json {
	using System;

	/// <summary>
	/// What the JSON picker lets the user select.
	/// </summary>
	[Flags]
	public enum JsonSelectType {
		None = 0,
		Node = 1,
		FieldPath = 2,
		FieldValue = 4,
		ObjectProperty = 8,
		Value = 16,
		Child = 32,
		Grandchild = 64
	}

	public enum JsonPickerMode {
		SingleSelect,
		MultipleSelect,
		ViewMultiEdit,
		SelectJson
	}
}
