/*
 * Filter panel settings returned by FilterService.GetConfig.
 */
using System.Collections.Generic;

namespace Qualelio.Client.BimLib.User.Entities
{
	public class FilterViewConfig
	{
		public IEnumerable<FilterFieldView> Filters { get; set; }
	}
}
