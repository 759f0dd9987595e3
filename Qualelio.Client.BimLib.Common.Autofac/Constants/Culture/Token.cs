/*
 * Markers used to split an assembly display name and locate its culture part.
 */
namespace Qualelio.Client.BimLib.Common.Autofac.Constants.Culture
{
    internal static class Token
    {
        internal const string Culture = "Culture=";

        internal const char StrongNameSplitToken = ',';
    }
}
