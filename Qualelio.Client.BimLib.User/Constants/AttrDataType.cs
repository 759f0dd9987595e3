/*
 * Attribute data type names; "string" is the default for ElementViewAttrConfig.DataType.
 */
namespace Qualelio.Client.BimLib.User.Constants
{
	internal static class AttrDataType
	{
		public const string String = "string";
	}
}
