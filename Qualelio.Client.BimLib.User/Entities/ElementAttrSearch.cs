/*
 * Request body that FilterService sends when searching the values of one element attribute.
 */
using System;
namespace Qualelio.Client.BimLib.User.Entities
{
	public class ElementAttrSearch
	{
		public Guid ElementAttrId { get; set; }
		public string SearchValue { get; set; }
	}
}
