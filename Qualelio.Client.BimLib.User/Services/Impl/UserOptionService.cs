/*
 * Translates between the server address shown to the user and the stored web service address,
 * which ends in "/api/". Reading strips the suffix and everything after it. Writing lower-cases
 * the input, passes it through UriHelper.CreateUrlByServerAddress, adds the suffix if it is absent
 * and then a final slash, and saves the result through WebService.
 */
using System;

using Qualelio.Client.BimLib.Common.Utils;

namespace Qualelio.Client.BimLib.User.Services.Impl
{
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
			var postfixPosition = IndexOfPostfix(address);
			if (postfixPosition > 0)
			{
				address = address.Substring(0, postfixPosition);
			}
			return address;
		}

		private void SetWebServiceUrl(string url)
		{
			CheckHelper.CheckNull(url, nameof(url));
			url = url.ToLowerInvariant();
			url = UriHelper.CreateUrlByServerAddress(url);
			url = url.TrimEnd('/');
			if (IndexOfPostfix(url) < 0)
			{
				url += Constants.Service.WebService.Config.WebServicePostfix;
			}
			url += "/";
			_webService.SetServerAddress(url);
			CheckWebServiceUrl(url);
		}

		/// <summary>
		/// The suffix is looked for after the scheme, so a host name that begins with "api" is kept
		/// whole.
		/// </summary>
		private static int IndexOfPostfix(string url)
		{
			var hostPosition = url.IndexOf("://", StringComparison.Ordinal);
			return url.IndexOf(Constants.Service.WebService.Config.WebServicePostfix, hostPosition < 0 ? 0 : hostPosition + 3, StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// Virtual hook that runs after the address is saved; the base version only checks for
		/// null.
		/// </summary>
		protected virtual void CheckWebServiceUrl(string url)
		{
			CheckHelper.CheckNull(url, nameof(url));
		}
	}
}
