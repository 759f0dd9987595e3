/*
 * One file attached to an element, with its role given by ElementFileType.
 */
using System;

namespace Qualelio.Client.BimLib.User.Entities
{
	public class ElementFileModel
	{
		public Guid Id { get; set; }
		public string Title { get; set; }
		public string Name { get; set; }
		public ElementFileType Type { get; set; }
	}
}
