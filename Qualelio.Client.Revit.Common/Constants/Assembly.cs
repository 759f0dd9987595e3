/*
 * Assembly name strings for this library and a Telerik common library, kept as constants.
 */
namespace Qualelio.Client.Revit.Common.Constants
{
    internal static class Assembly
    {
        public const string RevitCommon = "Qualelio.Client.Revit.Common";
        public const string CommonTelerik = "Qualelio.Client.BimLib.Common.Telerik";
    }
}
