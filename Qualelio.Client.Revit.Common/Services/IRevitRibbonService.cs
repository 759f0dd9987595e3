/*
 * Declares setting up ribbon controls on the Revit application at startup.
 */
using Autodesk.Revit.UI;

namespace Qualelio.Client.Revit.Common.Services
{
    public interface IRevitRibbonService
    {
        void InitRibbon(UIControlledApplication application);
    }
}
