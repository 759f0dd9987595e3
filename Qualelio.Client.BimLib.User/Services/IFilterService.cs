/*
 * Reads the filter panel settings and searches the values of one filter attribute by text.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Qualelio.Client.BimLib.User.Entities;

namespace Qualelio.Client.BimLib.User.Services
{
	public interface IFilterService
	{
		Task<FilterViewConfig> GetConfig();
		Task<IEnumerable<FilterFieldViewValue>> SearchFilter(Guid elementAttrId, string text);
	}
}
