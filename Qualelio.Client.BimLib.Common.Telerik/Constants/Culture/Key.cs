/*
 * Culture name strings used when configuring localization of Telerik controls.
 */
namespace Qualelio.Client.BimLib.Common.Telerik.Constants.Culture
{
    internal static class Key
    {
        internal const string Ru = "ru";
        internal const string Neutral = "neutral";
    }
}
