/*
 * Reads filter panel settings and searches filter values through the web service. SearchFilter
 * wraps the attribute id and the text in an ElementAttrSearch, which WebService serializes as the
 * POST body; a failed call returns null.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Qualelio.Client.BimLib.User.Constants.Service.WebService;
using Qualelio.Client.BimLib.User.Entities;

namespace Qualelio.Client.BimLib.User.Services.Impl
{
	public class FilterService : IFilterService
	{
		private readonly IWebService _webService;

		public FilterService(IWebService webService)
		{
			_webService = webService;
		}

		#region IFilterService Members

		public async Task<FilterViewConfig> GetConfig()
		{
			return await _webService.GetResponse<FilterViewConfig>(Method.FilterConfig);
		}

		public async Task<IEnumerable<FilterFieldViewValue>> SearchFilter(Guid elementAttrId, string text)
		{
			var searchRequest = new ElementAttrSearch
			{
				ElementAttrId = elementAttrId,
				SearchValue = text
			};
			return await _webService.GetResponse<IEnumerable<FilterFieldViewValue>>(Method.SearchFilter, searchRequest);
		}

		#endregion
	}
}
