/*
 * One selectable value of a filter, flagged when it is the default choice.
 */
using System;

namespace Qualelio.Client.BimLib.User.Entities
{
	public class FilterFieldViewValue
	{
		public Guid Id { get; set; }
		public string Label { get; set; }
		public bool IsDefault { get; set; }
	}
}
