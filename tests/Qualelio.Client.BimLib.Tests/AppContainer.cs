using System.IO;
using Autofac;
using Qualelio.Client.BimLib.Common.Autofac.Utils;
using Qualelio.Client.BimLib.Common.Services;

namespace Qualelio.Client.BimLib.Tests
{
    /// <summary>
    /// The container as PlugIn builds it, over the assemblies that run under Mono, with the install
    /// location that PlugIn reads from the registry put into the thread data cache.
    /// </summary>
    internal static class AppContainer
    {
        // The strong names of Revit.User PluginConstants.Assembly.
        public const string Common = "Qualelio.Client.BimLib.Common, Version=2019.1.0.1049, Culture=neutral, PublicKeyToken=b711c227f5e3a159";
        public const string CommonTelerik = "Qualelio.Client.BimLib.Common.Telerik, Version=2019.1.0.1049, Culture=neutral, PublicKeyToken=b711c227f5e3a159";
        public const string CommonAutofac = "Qualelio.Client.BimLib.Common.Autofac, Version=2019.1.0.1049, Culture=neutral, PublicKeyToken=b711c227f5e3a159";
        public const string User = "Qualelio.Client.BimLib.User, Version=2019.1.0.1049, Culture=neutral, PublicKeyToken=b711c227f5e3a159";

        public static IContainer Build(string home)
        {
            var builder = new ContainerBuilder();
            AssemblyTypeRegHelper.Init(builder, Common);
            AssemblyTypeRegHelper.Init(builder, CommonAutofac);
            AssemblyTypeRegHelper.Init(builder, CommonTelerik);
            AssemblyTypeRegHelper.Init(builder, User);
            var container = builder.Build();
            SetHome(container, home);
            return container;
        }

        /// <summary>
        /// The cache is kept per thread: set it again on the thread that calls the service.
        /// </summary>
        public static void SetHome(IContainer container, string home)
        {
            var cache = container.Resolve<IThreadDataCacheService>();
            cache.Set("app.thread.data.key.shell.assembly.home", home);
            cache.Set("app.thread.data.key.shell.config", "/../User");
        }

        public static string NewTempFolder()
        {
            var path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(path);
            return path;
        }
    }
}
