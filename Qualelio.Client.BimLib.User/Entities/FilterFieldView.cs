/*
 * One filter in the filter panel, with its choice values and an optional numeric range. Type is a
 * plain int, and MinValue and MaxValue are nullable, so either bound can be left out.
 */
using System;
using System.Collections.Generic;

namespace Qualelio.Client.BimLib.User.Entities
{
	public class FilterFieldView
	{
		public Guid Id { get; set; }
		public string Label { get; set; }
		public int Type { get; set; }
		public bool IsInstantSearch { get; set; }
		public IEnumerable<FilterFieldViewValue> Values { get; set; }
		public decimal? MinValue { get; set; }
		public decimal? MaxValue { get; set; }
	}
}
