/*
 * Three empty activity classes, one per host action, without members.
 */
namespace BelveNex.Plugins.Advanced.Activities.AutoMateActions {
	public class BackupAutoMateActivity { }

	public class ShutdownAutoMateActivity { }

	public class WriteToLogActivity { }
}
