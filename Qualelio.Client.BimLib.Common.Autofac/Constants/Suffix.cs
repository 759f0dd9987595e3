/*
 * Type-name endings that choose which assembly types are registered in the container, and how.
 */
namespace Qualelio.Client.BimLib.Common.Autofac.Constants
{
    internal static class Suffix
    {
        public const string Service = "Service";

        public const string Command = "Command";

        public const string ViewModel = "ViewModel";
    }
}
