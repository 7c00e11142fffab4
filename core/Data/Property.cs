namespace BelveNex.Plugins.Advanced.Data {
	/// <summary>
	/// One property of a custom type, or of an object being created: its name, type and value.
	/// </summary>
	public class Property {
		public string Name { get; set; }

		public string Type { get; set; }

		public string Value { get; set; }
	}

	/// <summary>
	/// One argument of a web-service method: its type and the value passed.
	/// </summary>
	public class Argument {
		public string ArgType { get; set; }

		public string ArgValue { get; set; }
	}

	/// <summary>
	/// The value set at one JSON path; IsNull sets null whatever Value holds.
	/// </summary>
	public class NewValue {
		public string Path { get; set; }

		public string Value { get; set; }

		public bool IsNull { get; set; }
	}

	/// <summary>
	/// One field of a model's input.
	/// </summary>
	public class ModelInputProperty {
		public ModelInputProperty() { }

		public ModelInputProperty( string name, string type ) {
			Name = name;
			Type = type;
		}

		public string Name { get; set; }

		public string Type { get; set; }
	}

	/// <summary>
	/// One field of a model's output.
	/// </summary>
	public class ModelOutputProperty {
		public ModelOutputProperty() { }

		public ModelOutputProperty( string name, string type ) {
			Name = name;
			Type = type;
		}

		public string Name { get; set; }

		public string Type { get; set; }
	}
}
