/*
 * Five empty activity classes for task actions and function calls; none declares members.
 */
namespace BelveNex.Plugins.Advanced.Activities.TaskActions {
	public class CallFunctionActivity { }

	public class EnableDisableTaskActivity { }

	public class StartTaskActivity { }

	public class StopTaskActivity { }

	public class TriggerTaskActivity { }
}
