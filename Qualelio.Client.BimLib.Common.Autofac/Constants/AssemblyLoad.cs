/*
 * Format template that turns an assembly's simple name into its DLL file name.
 */
namespace Qualelio.Client.BimLib.Common.Autofac.Constants
{
    internal static class AssemblyLoad
    {
        internal const string DllNameTemplate = "{0}.dll";
    }
}
