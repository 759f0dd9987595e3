/*
 * Handles login through the web service and hands the tokens to UserDataService. InitConfig must
 * run before IsLoginEnabled can be relied on; until then, and whenever the config call throws,
 * login counts as enabled.
 */
using System;
using System.Threading.Tasks;

using Qualelio.Client.BimLib.User.Constants.Service.WebService;
using Qualelio.Client.BimLib.User.Entities;

namespace Qualelio.Client.BimLib.User.Services.Impl
{
	internal class SecurityService : ISecurityService
	{
		private readonly IUserDataService _userDataService;
		private readonly IWebService _webService;

		public SecurityService(IUserDataService userDataService, IWebService webService)
		{
			_userDataService = userDataService;
			_webService = webService;
		}

		#region ISecurityService Members

		public bool IsLoginEnabled { get; private set; } = true;

		public async Task InitConfig()
		{
			try
			{
				var config = await _webService.GetResponse<LoginConfig>(Method.GetLoginConfig);
				// A null config, which is what a failed status produces, leaves the current value
				// unchanged.
				if (config != null)
				{
					IsLoginEnabled = config.IsEnabled;
				}
			}
			catch (Exception)
			{
				IsLoginEnabled = true;
			}
		}

		public async Task<LoginResponse> Login(string userName, string password)
		{
			var loginBody = CreateLoginBody(userName, password);
			var loginResponse = await _webService.GetResponse<LoginResponse>(Method.Login, loginBody);
			// A failed login returns null and leaves the stored auth data untouched;
			// UserDataService also ignores a response in which a token or the user name is empty.
			if (loginResponse != null)
			{
				InitAuthToken(loginResponse, userName);
			}
			return loginResponse;
		}

		#endregion

		private static LoginRequest CreateLoginBody(string login, string password)
		{
			return new LoginRequest
			{
				Login = login,
				Password = password
			};
		}

		private void InitAuthToken(LoginResponse loginResponse, string userName)
		{
			_userDataService.SetAuthData(loginResponse.AccessToken, loginResponse.RefreshToken, userName);
		}
	}
}
