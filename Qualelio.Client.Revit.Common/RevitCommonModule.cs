using Autofac;
using Qualelio.Client.Revit.Common.Services;
using Qualelio.Client.Revit.Common.Services.Impl;

namespace Qualelio.Client.Revit.Common
{
    /// <summary>
    /// Registers this library's services by interface, one instance per container, as the
    /// assembly scan does for the other libraries.
    /// </summary>
    public class RevitCommonModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<FamilyDocumentService>().As<IFamilyDocumentService>().SingleInstance();
            builder.RegisterType<FamilyParameterService>().As<IFamilyParameterService>().SingleInstance();
            builder.RegisterType<SheetViewService>().As<ISheetViewService>().SingleInstance();
            builder.RegisterType<PreviewImageService>().As<IPreviewImageService>().SingleInstance();
        }
    }
}
