/*
 * Keeps the tokens and user name of the current login in memory for RestService and
 * SecurityService. Nothing in this class sets IsAuthorized back to false.
 */
namespace Qualelio.Client.BimLib.User.Services.Impl
{
	using System;

	using Qualelio.Client.BimLib.User.Entities;

	internal class UserDataService : IUserDataService
	{
		#region IUserDataService Members

		public bool IsAuthorized { get; private set; }
		public string AccessToken { get; private set; }
		public string RefreshToken { get; private set; }
		public string UserName { get; private set; }

		public void SetAuthData(string accessToken, string refreshToken, string userName)
		{
			// Any null or empty argument makes the call do nothing: earlier data stays and no
			// event is raised.
			if (!string.IsNullOrEmpty(accessToken) &&
				!string.IsNullOrEmpty(refreshToken) &&
				!string.IsNullOrEmpty(userName))
			{
				IsAuthorized = true;
				AccessToken = accessToken;
				RefreshToken = refreshToken;
				UserName = userName;
				// The event is raised after all fields are set, so handlers already see the new
				// token and user name.
				RaiseIsAuthorizedChanged(IsAuthorized, userName);
			}
		}

		public event EventHandler<IsAuthorizedChangedEventArgs> IsAuthorizedChanged;

		#endregion

		private void RaiseIsAuthorizedChanged(bool isAuthorized, string userName)
		{
			var e = new IsAuthorizedChangedEventArgs
			{
				IsAuthorized = isAuthorized,
				UserName = userName
			};
			IsAuthorizedChanged?.Invoke(this, e);
		}
	}
}
