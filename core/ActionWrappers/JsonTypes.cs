namespace BelveNex.Plugins.Advanced.ActionWrappers {
	/// <summary>
	/// The kinds of value added to a JSON array, in the order of the value type combo.
	/// </summary>
	public enum JsonTypes {
		JsonField,
		JsonBoolean,
		JsonArray,
		JsonObject
	}
}
