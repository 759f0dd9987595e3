/*
 * Search criteria that ElementService posts both to fetch matching elements and to count them:
 * free text, a page, lookup selections, classifier ids and numeric ranges. The three lists are
 * created in the constructor, so they are never null; Page holds -1 until it is set.
 */
using System;
using System.Collections.Generic;

namespace Qualelio.Client.BimLib.User.Entities
{
	public class ElementSearchRequest
	{
		public ElementSearchRequest()
		{
			LookupList = new List<SearchLookupValue>();
			ClassifierIdList = new List<Guid>();
			RangeList = new List<SearchRangeValue>();
		}

		public string Text { get; set; }
		public int Page { get; set; } = -1;
		public IList<SearchLookupValue> LookupList { get; }
		public IList<Guid> ClassifierIdList { get; }
		public IList<SearchRangeValue> RangeList { get; }
	}
}
