/*
 * Element view layout, given as a sequence of sections.
 */
using System.Collections.Generic;

namespace Qualelio.Client.BimLib.User.Entities
{
	public class ElementViewConfig
	{
		public IEnumerable<ElementViewSectionConfig> Sections { get; set; }
	}
}
