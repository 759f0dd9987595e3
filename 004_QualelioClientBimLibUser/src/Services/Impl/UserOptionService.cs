using System;

using Qualelio.Client.BimLib.Common.Utils;

namespace Qualelio.Client.BimLib.User.Services.Impl
{
	/// <summary>
	/// Reads and writes the server address, adding and removing the "/api" suffix.
	/// </summary>
	public class UserOptionService : IUserOptionService
	{
		private readonly IWebService _webService;

		public UserOptionService(IWebService webService)
		{
			_webService = webService;
		}

		#region IUserOptionService Members

		public string GetServerAddress()
		{
			return GetWebServiceUrl();
		}

		public void SetServerAddress(string address)
		{
			SetWebServiceUrl(address);
		}

		#endregion

		private string GetWebServiceUrl()
		{
			var address = _webService.GetServerAddress();
			var prefixPosition = address.IndexOf(Constants.Service.WebService.Config.WebServicePostfix, StringComparison.OrdinalIgnoreCase);
			// Using > 0 means a suffix at position 0 is not stripped.
			if (prefixPosition > 0)
			{
				address = address.Substring(0, prefixPosition);
			}
			return address;
		}

		private void SetWebServiceUrl(string url)
		{
			CheckHelper.CheckNull(url, nameof(url));
			// The whole address is lowercased, including its path.
			url = url.ToLower();
			url = UriHelper.CreateUrlByServerAddress(url);
			url = url.TrimEnd("/".ToCharArray());
			if (url.IndexOf(Constants.Service.WebService.Config.WebServicePostfix, StringComparison.OrdinalIgnoreCase) < 0)
			{
				url += Constants.Service.WebService.Config.WebServicePostfix;
			}
			// The address must end in "/" because method names are appended directly.
			url += "/";
			// The address is saved before the check runs, so an override that throws leaves the
			// new value stored.
			_webService.SetServerAddress(url);
			CheckWebServiceUrl(url);
		}

		protected virtual void CheckWebServiceUrl(string url)
		{
			CheckHelper.CheckNull(url, nameof(url));
		}
	}
}
