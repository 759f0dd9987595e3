/*
 * Checks the add-in parts that need no WPF: command availability tied to an active document, the
 * external-event import handler running in its own transaction, and the ribbon button image in the
 * add-in resources.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Resources;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autofac;
using Qualelio.Client.BimLib.Revit.User;
using Qualelio.Client.BimLib.Revit.User.Commands;
using Qualelio.Client.Revit.Common;
using Xunit;

namespace Qualelio.Client.BimLib.Tests
{
    /// <summary>
    /// The parts of the add-in that run without WPF, on the Revit stand-in.
    /// </summary>
    public class RevitUserTests
    {
        [Fact]
        public void ButtonIsAvailableOnlyWithAnOpenDocument()
        {
            var application = new UIApplication();
            var availability = new CommandAvailability();

            // No ActiveUIDocument yet, so unavailable; the category set is empty in both calls and
            // plays no part.
            Assert.False(availability.IsCommandAvailable(application, new CategorySet()));
            application.ActiveUIDocument = new UIDocument(new Document("/models/Project.rvt"));
            Assert.True(availability.IsCommandAvailable(application, new CategorySet()));
        }

        [Fact]
        public void ImportHandlerLoadsTheFamilyInItsOwnTransaction()
        {
            var familyFile = Path.Combine(AppContainer.NewTempFolder(), "Door900.rfa");
            File.WriteAllText(familyFile, "family");
            var document = new Document("/models/Project.rvt");
            var builder = new ContainerBuilder();
            builder.RegisterModule(new RevitCommonModule());
            // The handler is registered on its own so its constructor dependencies come from
            // RevitCommonModule.
            builder.RegisterType<ImportFamilyExternalEventCommand>().AsSelf();
            using (var container = builder.Build())
            {
                var handler = container.Resolve<ImportFamilyExternalEventCommand>();
                handler.FamilyFilePath = familyFile;

                // No transaction is opened here; the handler starts and ends one itself, which the
                // IsModifiable check after it confirms.
                handler.ExecuteWithTransaction(new UIApplication { ActiveUIDocument = new UIDocument(document) });
            }

            Assert.Equal("Door900", new FilteredElementCollector(document).OfClass(typeof(Family)).Single().Name);
            Assert.False(document.IsModifiable);
        }

        [Fact]
        public void ButtonImageIsInTheAddInResources()
        {
            // Base name of the add-in's resources, found through PlugIn's assembly; "pluginUser"
            // is stored as image file bytes that Bitmap can decode, 32 pixels wide.
            var resources = new ResourceManager("Qualelio.Client.BimLib.Revit.User.Properties.Resources", typeof(PlugIn).Assembly);

            var bytes = (byte[])resources.GetObject("pluginUser");

            using (var image = new Bitmap(new MemoryStream(bytes)))
            {
                Assert.Equal(32, image.Width);
            }
        }
    }
}
