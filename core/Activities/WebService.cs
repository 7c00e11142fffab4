namespace BelveNex.Plugins.Advanced.Activities.WebService {
	/// <summary>
	/// Declares no members; its settings are held by WebService.ExecuteBinder.
	/// </summary>
	public class ExecuteActivity { }
}
