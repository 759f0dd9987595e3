/*
 * Registers types from an assembly with an Autofac ContainerBuilder by naming convention, ignoring
 * case. Init registers only types whose names end in Service. The WPF variants also register types
 * ending in Command and ViewModel. Services are exposed through their implemented interfaces as
 * single instances. Commands and view models are registered as their own types, and view models
 * also get property injection.
 */
namespace Qualelio.Client.BimLib.Common.Autofac.Utils
{
    using System;
    using System.Reflection;
    using global::Autofac;
    using Constants;

    public static class AssemblyTypeRegHelper
    {
        public static void Init(ContainerBuilder builder, string assemblyName)
        {
            var assembly = LoadAssembly(assemblyName);
            InitServiceList(builder, assembly);
        }

        public static void InitWpf(ContainerBuilder builder, string assemblyName)
        {
            var assembly = LoadAssembly(assemblyName);
            InitWpf(builder, assembly);
        }

        public static void InitWpf(ContainerBuilder builder, Assembly assembly)
        {
            InitServiceList(builder, assembly);
            InitCommandList(builder, assembly);
            InitViewModelList(builder, assembly);
        }

        private static void InitServiceList(ContainerBuilder builder, Assembly assembly)
        {
            // One shared instance per service type, which can be resolved only through its
            // interfaces and not as the concrete type.
            builder.RegisterAssemblyTypes(assembly)
                .Where(t => t.Name.EndsWith(Suffix.Service, StringComparison.OrdinalIgnoreCase))
                .AsImplementedInterfaces()
                .SingleInstance();
        }

        private static void InitCommandList(ContainerBuilder builder, Assembly assembly)
        {
            // No lifetime is set, so Autofac's default creates a new command for each resolve.
            builder.RegisterAssemblyTypes(assembly)
                .Where(t => t.Name.EndsWith(Suffix.Command, StringComparison.OrdinalIgnoreCase))
                .AsSelf();
        }

        private static void InitViewModelList(ContainerBuilder builder, Assembly assembly)
        {
            // After construction, settable properties are filled from the container.
            builder.RegisterAssemblyTypes(assembly)
                .Where(t => t.Name.EndsWith(Suffix.ViewModel, StringComparison.OrdinalIgnoreCase))
                .AsSelf()
                .PropertiesAutowired();
        }

        private static Assembly LoadAssembly(string assemblyName)
        {
            // If the assembly cannot be found, Assembly.Load throws and nothing is registered.
            return Assembly.Load(assemblyName);
        }
    }
}
