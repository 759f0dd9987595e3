/*
 * One section of the element view: its label, where it is placed, what kind of content it shows
 * and the attribute fields it lists.
 */
using System;
using System.Collections.Generic;

namespace Qualelio.Client.BimLib.User.Entities
{
	public class ElementViewSectionConfig
	{
		public string Label { get; set; }
		public ElementViewSectionConfigLocation Location { get; set; }
		public ElementViewSectionConfigType Type { get; set; }
		public IEnumerable<ElementViewAttrConfig> Fields { get; set; }
	}
}
