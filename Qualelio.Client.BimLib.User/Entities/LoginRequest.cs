/*
 * Credentials that SecurityService posts to the login method.
 */
namespace Qualelio.Client.BimLib.User.Entities
{
	public class LoginRequest
	{
		public string Login { get; set; }
		public string Password { get; set; }
	}
}
