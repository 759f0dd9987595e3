/*
 * Token pair returned by a login; SecurityService passes both to UserDataService.
 */
namespace Qualelio.Client.BimLib.User.Entities
{
	public class LoginResponse
	{
		public string RefreshToken { get; set; }
		public string AccessToken { get; set; }
	}
}
