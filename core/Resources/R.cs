/*
 * Holds the plug-in's user-facing text as constants and its action icons as properties. Every icon
 * property calls Placeholder on each access. Placeholder opens the embedded icon resource and
 * builds a new Icon from it, so each read yields a separate Icon object and a fresh resource load
 * rather than a shared cached one.
 */
namespace BelveNex.Resources.Plugins.Advanced {
	using System.Drawing;

	/// <summary>
	/// The plug-in's messages and icons. Every action icon is, for now, the same blank multi-size
	/// (16, 32, 48 and 64 pixel) placeholder.
	/// </summary>
	public static class R {
		/// <summary>
		/// Messages for a required setting that is empty or invalid. Because these are const, their
		/// text is compiled into every assembly that reads them, so a change here reaches those
		/// callers only after they are rebuilt.
		/// </summary>
		public const string DeserializejsonStringtxt = "The JSON string is missing.";
		public const string ErrorColumnsMissing = "The number of columns is missing.";
		public const string ErrorDefineTypeMissingCustomType = "The custom type name is missing.";
		public const string ErrorDefineTypeMissingProperty = "The custom type needs at least one property.";
		public const string ErrorDepthMissing = "The depth is missing.";
		public const string ErrorExecuteDllFunctionMissingDllPath = "The library path is missing.";
		public const string ErrorExecuteDllFunctionMissingMethodName = "The method name is missing.";
		public const string ErrorExecuteDllFunctionMissingReturnVariable = "The return variable is missing.";
		public const string ErrorExecuteDllFunctionMissingType = "The type is missing.";
		public const string ErrorFunctionNameMissing = "The function name is missing.";
		public const string ErrorInvalidTimeout = "The timeout must be a whole number of seconds.";
		public const string ErrorJsonInvalidNumber = "The number is missing or invalid.";
		public const string ErrorJsonMissingIndexToAddTo = "The index to add to is missing.";
		public const string ErrorJsonMissingIndexToDelete = "The index to delete is missing.";
		public const string ErrorJsonMissingValue = "The value is missing.";
		public const string ErrorJsonMissingValueToAdd = "The value to add is missing.";
		public const string ErrorJsonObjectFieldEmpty = "The object to add is empty.";
		public const string ErrorMissingFileName = "The file name is missing.";
		public const string ErrorMissingModelLocation = "The model location is missing.";
		public const string ErrorMissingModelName = "The model name is missing.";
		public const string ErrorMissingWsdl = "The WSDL location is missing.";
		public const string ErrorRowsMissing = "The number of rows is missing.";
		public const string ErrorSecurityAuthenticateMissingPassword = "The password is missing.";
		public const string ErrorSecurityAuthenticateMissingUsername = "The user name is missing.";
		public const string ErrorSecurityMissingLength = "The password length is missing.";
		public const string ErrorSecurityMissingPattern = "The pattern is missing.";
		public const string ErrorSecurityMissingResultVariable = "The result variable is missing.";
		public const string ErrorTypeDefineType = "The type is not defined; define it first.";
		public const string ErrorTypeMissingFieldName = "The field name is missing.";
		public const string ErrorTypeMissingJsonPath = "The JSON path is missing.";
		public const string ErrorTypeMissingObjectName = "The object name is missing.";
		public const string ErrorTypeMissingType = "The type is missing.";
		public const string ErrorTypeMissionFieldPath = "The field path is missing.";
		public const string ErrortxtArchiveFileMissing = "The archive file is missing.";
		public const string ErrortxtCustomeErrorMissing = "The custom error is missing.";
		public const string ErrortxtLogMissing = "The log text is missing.";
		public const string ErrortxtManagedTaskMissing = "The managed task is missing.";
		public const string ErrortxtTaskFileMissing = "The task file is missing.";
		/// <summary>
		/// A composite format string with one slot, so string.Format(InsertValue, "Name") gives
		/// "Insert value of Name"; a call with no argument throws a FormatException.
		/// </summary>
		public const string InsertValue = "Insert value of {0}";
		public const string Open = "Open";
		public const string UnableToLoadModelIO = "Unable to load the model's inputs and outputs.";
		/// <summary>
		/// File dialog filter made of description and pattern pairs separated by '|': here two
		/// entries, WSDL files matching *.wsdl and all files matching *.*.
		/// </summary>
		public const string WsdlFileFilter = "WSDL files (*.wsdl)|*.wsdl|All files (*.*)|*.*";

		/// <summary>
		/// A computed property rather than a stored field, so every read runs Placeholder again.
		/// </summary>
		public static Icon ActionAutoMate => Placeholder();

		public static Icon ActionBasicScript => Placeholder();

		public static Icon ActionDLL => Placeholder();

		public static Icon ActionMachineLearning => Placeholder();

		public static Icon ActionSecurity => Placeholder();

		public static Icon ActionTask => Placeholder();

		public static Icon ActionType => Placeholder();

		public static Icon ActionWebService => Placeholder();

		static Icon Placeholder() {
			// GetManifestResourceStream returns null when no resource has exactly this name, and
			// the Icon constructor then throws; the using block disposes the stream when the
			// method returns.
			using ( var stream = typeof( R ).Assembly.GetManifestResourceStream( "BelveNex.Resources.Plugins.Advanced.Placeholder.ico" ) )
				return new Icon( stream );
		}
	}
}
