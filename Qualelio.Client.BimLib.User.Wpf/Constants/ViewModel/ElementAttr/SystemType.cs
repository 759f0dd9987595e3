/*
 * Full .NET type names for string and decimal, matching the FullName of those types.
 */
namespace Qualelio.Client.BimLib.User.Wpf.Constants.ViewModel.ElementAttr
{
    internal static class SystemType
    {
        public const string String = "System.String";
        public const string Decimal = "System.Decimal";
    }
}
