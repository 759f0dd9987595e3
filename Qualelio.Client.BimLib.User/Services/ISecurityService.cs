/*
 * Login support: reads whether login is enabled, and logs in and keeps the tokens.
 */
using Qualelio.Client.BimLib.User.Entities;
using System.Threading.Tasks;

namespace Qualelio.Client.BimLib.User.Services
{
	public interface ISecurityService
	{
		Task InitConfig();
		Task<LoginResponse> Login(string userName, string password);
		bool IsLoginEnabled { get; }
	}
}
