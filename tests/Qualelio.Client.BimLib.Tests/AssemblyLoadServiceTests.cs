using System;
using System.IO;
using System.Reflection;
using System.Reflection.Emit;
using Autofac;
using Qualelio.Client.BimLib.Common.Autofac.Services;
using Xunit;

namespace Qualelio.Client.BimLib.Tests
{
    public class AssemblyLoadServiceTests
    {
        [Fact]
        public void ResolvesAssembliesAndSatellitesFromTheFolder()
        {
            var folder = AppContainer.NewTempFolder();
            SaveAssembly(folder, "LoadProbe", null);
            SaveAssembly(Path.Combine(folder, "de"), "LoadProbe.resources", "de");
            using (var container = AppContainer.Build(folder))
            {
                container.Resolve<IAssemblyLoadService>().Init(folder);

                // LoadProbe exists only in the temp folder, so this load succeeds only through
                // what Init set up for that folder.
                Assert.Equal(Path.Combine(folder, "LoadProbe.dll"), Assembly.Load("LoadProbe").Location);
                // A satellite is asked for by full name with its culture and must come from the
                // "de" subfolder.
                var satellite = Assembly.Load("LoadProbe.resources, Version=0.0.0.0, Culture=de, PublicKeyToken=null");
                Assert.Equal(Path.Combine(folder, "de", "LoadProbe.resources.dll"), satellite.Location);
                // A name absent from the folder must still fail as usual.
                Assert.Throws<FileNotFoundException>(() => Assembly.Load("LoadProbeMissing"));
            }
        }

        private static void SaveAssembly(string folder, string name, string culture)
        {
            Directory.CreateDirectory(folder);
            var assemblyName = new AssemblyName(name) { Version = new Version(0, 0, 0, 0) };
            if (culture != null)
            {
                assemblyName.CultureInfo = new System.Globalization.CultureInfo(culture);
            }

            // AssemblyBuilderAccess.Save and Save exist on .NET Framework and Mono only, not on
            // .NET Core.
            var builder = AppDomain.CurrentDomain.DefineDynamicAssembly(assemblyName, AssemblyBuilderAccess.Save, folder);
            builder.DefineDynamicModule(name, name + ".dll").DefineType(name.Replace(".", string.Empty) + "Type").CreateType();
            builder.Save(name + ".dll");
        }
    }
}
