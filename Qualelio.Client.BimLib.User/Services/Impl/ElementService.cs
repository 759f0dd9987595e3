/*
 * Maps each element operation onto a web service method through WebService.GetResponse, posting
 * the search request as the body where one is taken. Failed calls come back as default values:
 * null for arrays and the view config, and 0 for the counts. The two address builders make no
 * request; they fill the method address, used as a format string, with an id and an escaped file
 * name.
 */
using System;
using System.Globalization;
using System.Threading.Tasks;
using Qualelio.Client.BimLib.User.Constants.Service.WebService;
using Qualelio.Client.BimLib.User.Entities;

namespace Qualelio.Client.BimLib.User.Services.Impl
{
	internal class ElementService : IElementService
	{
		private readonly IWebService _webService;

		public ElementService(IWebService webService)
		{
			_webService = webService;
		}

		#region IElementService Members

		public async Task<ElementModel[]> GetElementList()
		{
			return await _webService.GetResponse<ElementModel[]>(Method.GetElementList);
		}

		public async Task<int> GetElementCount()
		{
			return await _webService.GetResponse<int>(Method.GetElementCount);
		}

		public async Task<int> GetElementCount(ElementSearchRequest searchRequest)
		{
			return await _webService.GetResponse<int>(Method.GetSearchResultCount, searchRequest);
		}

		public async Task<ElementViewConfig> GetElementViewConfig()
		{
			return await _webService.GetResponse<ElementViewConfig>(Method.GetElementViewConfig);
		}

		public async Task<ElementModel[]> Search(ElementSearchRequest searchRequest)
		{
			return await _webService.GetResponse<ElementModel[]>(Method.Search, searchRequest);
		}

		public string GetFileAddressByFileId(Guid fileId, string fileName)
		{
			// The whole method address serves as the format string, so it must hold {0} and {1}
			// and no other braces, or string.Format throws FormatException; the Guid is written in
			// its default hyphenated form.
			var mask = _webService.GetMethodAddress(Method.DownloadByFileId);
			// InvariantCulture keeps the Guid format the same under any UI culture. The file name
			// is escaped, so a "#", "?" or "%" in it stays part of the name.
			return string.Format(CultureInfo.InvariantCulture, mask, fileId, Uri.EscapeDataString(fileName));
		}

		public string GetFileAddressByElementId(Guid elementId, string fileName)
		{
			var mask = _webService.GetMethodAddress(Method.DownloadByElementId);
			return string.Format(CultureInfo.InvariantCulture, mask, elementId, Uri.EscapeDataString(fileName));
		}

		#endregion
	}
}
