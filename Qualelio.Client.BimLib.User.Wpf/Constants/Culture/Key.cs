/*
 * Holds the Russian culture name as one shared constant.
 */
namespace Qualelio.Client.BimLib.User.Wpf.Constants.Culture
{
    internal static class Key
    {
        internal const string Ru = "ru";
    }
}
