/*
 * Server setting, read by SecurityService.InitConfig, that says whether login is enabled.
 */
namespace Qualelio.Client.BimLib.User.Entities
{
	public class LoginConfig
	{
		public bool IsEnabled { get; set; }
	}
}
