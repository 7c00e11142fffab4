/*
 * Two empty activity classes, for authentication and password generation, without members.
 */
namespace BelveNex.Plugins.Advanced.Activities.Security {
	public class AuthenticateActivity { }

	public class GeneratePasswordActivity { }
}
