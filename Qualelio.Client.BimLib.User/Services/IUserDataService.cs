/*
 * Holds the current authorization state and the access token, and raises an event when login data
 * is stored.
 */
using System;
using Qualelio.Client.BimLib.User.Entities;

namespace Qualelio.Client.BimLib.User.Services
{
	public interface IUserDataService
	{
		bool IsAuthorized { get; }
		string AccessToken { get; }
		void SetAuthData(string accessToken, string refreshToken, string userName);
		event EventHandler<IsAuthorizedChangedEventArgs> IsAuthorizedChanged;
	}
}
