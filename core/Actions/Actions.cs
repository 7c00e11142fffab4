namespace BelveNex.Plugins.Advanced.Actions {
	/// <summary>
	/// Actions on the task-automation host itself: backup, shutdown, log.
	/// </summary>
	public class AutoMateAction { }

	/// <summary>
	/// Runs a BASIC script, embedded or from a file.
	/// </summary>
	public class BasicScriptAction { }

	/// <summary>
	/// Works with types loaded from a .NET library.
	/// </summary>
	public class DLLAction { }

	/// <summary>
	/// Builds, reads and changes JSON objects.
	/// </summary>
	public class JsonAction { }

	/// <summary>
	/// Loads and closes machine learning models.
	/// </summary>
	public class MachineLearningAction { }

	/// <summary>
	/// Authenticates and generates passwords.
	/// </summary>
	public class SecurityAction { }

	/// <summary>
	/// Starts, stops, triggers and enables tasks, and calls functions.
	/// </summary>
	public class TaskAction { }

	/// <summary>
	/// Defines custom types and creates objects of them.
	/// </summary>
	public class TypeAction { }

	/// <summary>
	/// Calls a web service described by a WSDL.
	/// </summary>
	public class WebServiceAction { }
}
