/*
 * Gateway for server calls. GetResponse builds the method address from the configured server
 * address, serializes the body to JSON, posts it through RestService and unwraps the
 * AjaxDataResponse envelope. The server address lives in the configurator's "WebService" section,
 * and each read or write puts a thread-cache entry in place for the length of the call.
 */
using System;
using System.Threading.Tasks;

using Qualelio.Client.BimLib.Common.Entities;
using Qualelio.Client.BimLib.Common.Services;
using Qualelio.Client.BimLib.User.Entities;
using Qualelio.Client.BimLib.User.Services;

namespace Qualelio.Client.BimLib.User.Services.Impl
{
	public class WebService : IWebService
	{
		private readonly IRestService _restService;
		private readonly IJsonService _jsonService;
		private readonly IConfiguratorService _configuratorService;
		private readonly IThreadDataCacheService _threadDataCacheService;

		public WebService(
			IJsonService jsonService, 
			IRestService restService, 
			IConfiguratorService configuratorService,
			IThreadDataCacheService threadDataCacheService)
		{
			_jsonService = jsonService;
			_restService = restService;
			_configuratorService = configuratorService;
			_threadDataCacheService = threadDataCacheService;
		}

		#region IWebService Members

		public async Task<T> GetResponse<T>(string methodName, object body = null)
		{
			var address = GetMethodAddress(methodName);
			// A null body is posted with no content, and RestService then sends Content-Length 0.
			var bodyString = body == null ? null : _jsonService.Serialize(body);
			var responseString = await _restService.Execute(address, bodyString);
			var result = _jsonService.Deserialize<AjaxDataResponse<T>>(responseString);
			if ((result != null) && (result.Status == AjaxStatus.Success))
			{
				return result.Data;
			}
			// Any other status, or a null parse result, yields default(T): null for reference
			// types and 0 for the int counts.
			return default(T);
		}

		public string GetMethodAddress(string methodName)
		{
			// The server address is read from configuration on every call, so a change made
			// through SetServerAddress takes effect on the next request.
			return GetMethodAddress(GetServerAddress(), methodName);
		}

		public string GetServerAddress()
		{
			const string key = "app.thread.data.key.shell.config";
			try
			{
				// The entry is set right before the configurator is used and deleted in finally,
				// so it is removed even when reading throws.
				_threadDataCacheService.Set(key, CfgConstants.LocalConfig.ConfigDirectoryName);
				return _configuratorService
					.Get(Constants.Service.WebService.Config.DataKey)
					.GetChild(Constants.Service.WebService.Config.Url, true)
					.GetValueAsString(string.Empty);
			}
			finally
			{
				_threadDataCacheService.Delete(key);
			}
		}

		public void SetServerAddress(string address)
		{
			const string key = "app.thread.data.key.shell.config";
			try
			{
				_threadDataCacheService.Set(key, CfgConstants.LocalConfig.ConfigDirectoryName);
				var webServiceConfig = _configuratorService.Get(Constants.Service.WebService.Config.DataKey);
				webServiceConfig.GetChild(Constants.Service.WebService.Config.Url, true).Value = address;
				// The modified section is passed back to Set with ConfigDestination.Local so that
				// it is stored.
				_configuratorService.Set(Constants.Service.WebService.Config.DataKey, webServiceConfig, ConfigDestination.Local);
			}
			finally
			{
				_threadDataCacheService.Delete(key);
			}
		}

		#endregion

		private static string GetMethodAddress(string webService, string method)
		{
			// Plain concatenation, so the server address must end with a separator; addresses
			// written by UserOptionService end in "/api/".
			return webService + method;
		}
	}
}
