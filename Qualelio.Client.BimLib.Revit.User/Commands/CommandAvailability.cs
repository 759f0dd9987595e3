/*
 * Reports the command as available only while Revit has an active UI document; otherwise its
 * ribbon button is disabled.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace Qualelio.Client.BimLib.Revit.User.Commands
{
    public class CommandAvailability : IExternalCommandAvailability
    {
        public bool IsCommandAvailable(UIApplication applicationData, CategorySet selectedCategories)
        {
            return applicationData.ActiveUIDocument != null;
        }
    }
}
