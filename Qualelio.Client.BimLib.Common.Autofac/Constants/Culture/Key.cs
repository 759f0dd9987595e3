/*
 * Culture names that the culture parsed from an assembly display name is compared against.
 */
namespace Qualelio.Client.BimLib.Common.Autofac.Constants.Culture
{
    internal static class Key
    {
        internal const string Ru = "ru";

        internal const string Neutral = "neutral";
    }
}
