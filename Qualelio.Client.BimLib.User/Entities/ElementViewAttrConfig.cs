/*
 * Display settings for one attribute field in the element view; DataType falls back to "string"
 * when it is not set.
 */
using System;

using Qualelio.Client.BimLib.User.Constants;

namespace Qualelio.Client.BimLib.User.Entities
{
	public class ElementViewAttrConfig
	{
		public Guid Id { get; set; }
		public string Name { get; set; }
		public string Label { get; set; }
		public string DataType { get; set; } = AttrDataType.String;
	}
}
