/*
 * One empty activity class for the script action, declaring no members.
 */
namespace BelveNex.Plugins.Advanced.Activities.BasicScript {
	public class ExecuteActivity { }
}
