/*
 * One lookup criterion of a search: an attribute id and the value ids chosen for it. The list is
 * created in the constructor, so it is never null.
 */
using System;
using System.Collections.Generic;

namespace Qualelio.Client.BimLib.User.Entities
{
	public class SearchLookupValue
	{
		public SearchLookupValue()
		{
			ValueList = new List<Guid>();
		}

		public Guid Id { get; set; }
		public IList<Guid> ValueList { get; }
	}
}
