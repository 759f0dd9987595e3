/*
 * One numeric range criterion of a search; either bound may be null.
 */
using System;
namespace Qualelio.Client.BimLib.User.Entities
{
	public class SearchRangeValue
	{
		public Guid Id { get; set; }
		public decimal? FromValue { get; set; }
		public decimal? ToValue { get; set; }
	}
}
