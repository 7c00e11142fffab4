namespace BelveNex.Plugins.Advanced.Actions {
	/// <summary>
	/// Where a BASIC script lives; the order is that of the script location combo.
	/// </summary>
	public enum ScriptType {
		Embedded,
		External
	}

	/// <summary>
	/// How a task authenticates, one per radio button of the Authenticate pane.
	/// </summary>
	public enum SecurityAuthScopes {
		PassWindowsLogon,
		HideUsingPassword,
		UserLoggedOn
	}

	/// <summary>
	/// How a password is generated, in the order of the Generate using combo.
	/// </summary>
	public enum PasswordGenerationMode {
		Standard,
		Pattern
	}

	/// <summary>
	/// How the task to start is named.
	/// </summary>
	public enum TaskColumns {
		Path,
		ID
	}

	/// <summary>
	/// How a stopped task ends.
	/// </summary>
	public enum StopTaskColumns {
		Success,
		Failure,
		Custom
	}

	/// <summary>
	/// Number of dimensions of an array object.
	/// </summary>
	public enum Dimension {
		OneDim,
		TwoDim,
		ThreeDim
	}

	/// <summary>
	/// Where derived types come from, in the order of the Define combo.
	/// </summary>
	public enum DerivedMode {
		WebService,
		DLL
	}

	/// <summary>
	/// Where in a JSON array a value is added.
	/// </summary>
	public enum JsonWhereToAdd {
		InToJsonStart,
		InToJsonEnd,
		InToJsonIndex
	}

	/// <summary>
	/// How the JSON element to delete is found.
	/// </summary>
	public enum JsonDeleteBy {
		Index,
		Value
	}

	/// <summary>
	/// The built-in types a web-service method may return, in combo order: "System_" stands for
	/// "System." and is dropped for display.
	/// </summary>
	public enum BuildInTypes {
		System_String,
		System_Boolean,
		System_Byte,
		System_SByte,
		System_Char,
		System_DateTime,
		System_Decimal,
		System_Double,
		System_Single,
		System_Int16,
		System_Int32,
		System_Int64,
		System_UInt16,
		System_UInt32,
		System_UInt64,
		Void
	}
}
