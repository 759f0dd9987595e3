/*
 * Revit application entry point that runs once at startup. It builds the Autofac container from
 * the plugin's assemblies and stores it in PluginData, then initializes assembly loading and
 * localization. It stores the library location from the registry and the config directory name in
 * the thread data cache, creates the ribbon tab with its button and subscribes to view activation.
 * Any startup exception is shown in a message box and the add-in reports failure. On shutdown
 * RemoveEvents is called; it does nothing here but can be overridden.
 */
using Autodesk.Revit.DB.Events;
using Autodesk.Revit.UI.Events;
using Qualelio.Client.BimLib.Common.Autofac.Services;
using Qualelio.Client.BimLib.Common.Autofac.Utils;
using Qualelio.Client.BimLib.Common.Services;
using Qualelio.Client.BimLib.Common.Telerik.Services;
using Qualelio.Client.BimLib.Common.Utils;
using Qualelio.Client.BimLib.Common.Wpf.Utils;
using Qualelio.Client.BimLib.Revit.User;
using Qualelio.Client.BimLib.Revit.User.Commands;
using Qualelio.Client.BimLib.User;
using Qualelio.Client.BimLib.User.CfgConstants;
using Qualelio.Client.BimLib.User.Constants.App;
using Qualelio.Client.BimLib.User.Locale;
using Qualelio.Client.BimLib.User.Wpf;
using Qualelio.Client.BimLib.User.Wpf.Commands;
using Qualelio.Client.BimLib.User.Wpf.Utils;
using Qualelio.Client.Revit.Common;
using Qualelio.Client.Revit.Common.Services;
using System;
using System.Reflection;
using System.Resources;
using System.Windows;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI;
using Autofac;

namespace Qualelio.Client.BimLib.Revit.User
{
        [TransactionAttribute(TransactionMode.Manual)]
        [RegenerationAttribute(RegenerationOption.Manual)]
        [JournalingAttribute(JournalingMode.NoCommandData)]
    public class PlugIn : IExternalApplication
    {
            public Result OnStartup(UIControlledApplication application)
            {
                try
                {
                    // Order matters: CreatePluginRibbonPanel resolves the ribbon service from
                    // PluginData.Container, so the container must be built first.
                    InitDependencyInjection();
                    CreatePluginRibbonPanel(application);
                    AddEvents(application);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(string.Format("Plugin error: {0}", ex));
                    return Result.Failed;
                }

                return Result.Succeeded;
            }

            private static void InitDependencyInjection()
            {
                // The container is built before InitContainer and InitThreadDataCache, which both
                // resolve services from it.
                PluginData.Container = CreateContainerBuilder().Build();
                InitContainer(PluginData.Container);
                InitThreadDataCache(PluginData.Container);
            }

            private static ContainerBuilder CreateContainerBuilder()
            {
                var builder = new ContainerBuilder();
                AssemblyTypeRegHelper.Init(builder, PluginConstants.Assembly.Common);
                AssemblyTypeRegHelper.Init(builder, PluginConstants.Assembly.CommonAutofac);
                AssemblyTypeRegHelper.Init(builder, PluginConstants.Assembly.CommonTelerik);
                AssemblyTypeRegHelper.Init(builder, PluginConstants.Assembly.User);
                AssemblyTypeRegHelper.InitWpf(builder, PluginConstants.Assembly.UserWpf);
                builder.RegisterModule(new RevitCommonModule());
                // GetCallingAssembly returns the assembly of InitDependencyInjection, which is
                // this plugin's own assembly, so its types are registered too.
                AssemblyTypeRegHelper.InitWpf(builder, Assembly.GetCallingAssembly());
                // Registered after the assembly scans, so under Autofac's last-registration-wins
                // rule resolving ImportElementCommand yields the Revit variant, with settable
                // properties filled from the container.
                builder.RegisterType<RevitImportElementCommand>().As<ImportElementCommand>().PropertiesAutowired();

                return builder;
            }

            private static void InitContainer(IContainer container)
            {
                string telerikPath = TelerikPathHelper.Get();
                container.Resolve<IAssemblyLoadService>().Init(telerikPath);
                
                container.Resolve<ILocalizationService>().InitLocalization(Resource.ResourceManager);
                ComponentHelper.Init(container);
            }

            private static void InitThreadDataCache(IContainer container)
            {
                IThreadDataCacheService cacheService = container.Resolve<IThreadDataCacheService>();

                // The values are stored under fixed string keys, so code reading the cache must
                // use the same keys.
                string libLocation = RegistryHelper.GetValueFromRegistry(Registry.Base, Registry.Location);
                cacheService.Set("app.thread.data.key.shell.assembly.home", libLocation);
                cacheService.Set("app.thread.data.key.shell.config", LocalConfig.ConfigDirectoryName);
            }

        protected virtual void AddEvents(UIControlledApplication application)
        {
            application.ViewActivated += OnViewActivated;
        }

        private static void OnViewActivated(object sender, ViewActivatedEventArgs e)
        {
            // Updated on every view switch, so it can differ from CurrentDocument, which changes
            // only when command code stores it.
            PluginData.CurrentDocumentByActiveView = e.Document;
        }

        protected virtual void CreatePluginRibbonPanel(UIControlledApplication application)
        {
            PluginData.Container.Resolve<IRevitRibbonService>().InitRibbon(application);
        }

            public Result OnShutdown(UIControlledApplication application)
            {
                RemoveEvents(application);

                return Result.Succeeded;
            }

        /// <summary>
        /// Left empty here; a subclass may override it to undo what AddEvents subscribed.
        /// </summary>
        protected virtual void RemoveEvents(UIControlledApplication application)
        {
        }
    }
}
