/*
 * Contract for hooking a fallback assembly resolver rooted at a given folder.
 */
namespace Qualelio.Client.BimLib.Common.Autofac.Services
{
    public interface IAssemblyLoadService
    {
        void Init(string assemblyLocation);
    }
}
