/*
 * Two empty activity classes, for closing and loading models, without members.
 */
namespace BelveNex.Plugins.Advanced.Activities.MachineLearning {
	public class CloseModelActivity { }

	public class LoadModelActivity { }
}
