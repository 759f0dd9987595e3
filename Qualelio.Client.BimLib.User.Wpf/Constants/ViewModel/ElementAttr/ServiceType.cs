/*
 * Short type names for attribute values, running parallel to the full names in SystemType.
 */
namespace Qualelio.Client.BimLib.User.Wpf.Constants.ViewModel.ElementAttr
{
    internal static class ServiceType
    {
        public const string String = "string";
        public const string Decimal = "decimal";
    }
}
