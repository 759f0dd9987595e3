using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using Autodesk.Revit.DB;
using Autofac;
using Qualelio.Client.Revit.Common;
using Qualelio.Client.Revit.Common.Entities;
using Qualelio.Client.Revit.Common.Services;
using Qualelio.Client.Revit.Common.Utils;
using Xunit;
using FamilyParameter = Autodesk.Revit.DB.FamilyParameter;
using ParameterEntity = Qualelio.Client.Revit.Common.Entities.FamilyParameter;

namespace Qualelio.Client.BimLib.Tests
{
    /// <summary>
    /// Revit.Common's services as RevitCommonModule registers them, on documents of the Revit stand-in.
    /// </summary>
    public class RevitCommonTests : IDisposable
    {
        private readonly IContainer _container;
        /// <summary>
        /// New temp folder per test instance, for catalog files and exported images.
        /// </summary>
        private readonly string _folder = AppContainer.NewTempFolder();

        public RevitCommonTests()
        {
            var builder = new ContainerBuilder();
            builder.RegisterModule(new RevitCommonModule());
            // Only RevitCommonModule is registered, so every resolved service and its dependencies
            // come from that module.
            _container = builder.Build();
        }

        public void Dispose()
        {
            _container.Dispose();
        }

        private static FamilyParameter Parameter(string name, StorageType storageType)
        {
            return new FamilyParameter { Definition = new Definition { Name = name }, StorageType = storageType };
        }

        /// <summary>
        /// Builds family "Door" in category "Doors" with two owner-family parameters and four
        /// family parameters of different storage types, plus three types: "Wide" with a value for
        /// each of them, "Narrow" with a width given as text and an element id matching nothing,
        /// and " " holding only a width.
        /// </summary>
        private static Document CreateFamilyDocument(out FamilyParameter width, out FamilyParameter finish)
        {
            var document = new Document("/models/Door.rfa")
            {
                OwnerFamily = new Family { Name = "Door", FamilyCategory = new Category { Name = "Doors" } }
            };
            document.OwnerFamily.ParametersMap.Add(new Parameter { Definition = new Definition { Name = "Description" }, StorageType = StorageType.String, Value = "Oak door" });
            // Empty value: the model keeps only Description, as the first test asserts.
            document.OwnerFamily.ParametersMap.Add(new Parameter { Definition = new Definition { Name = "Comment" }, StorageType = StorageType.String, Value = string.Empty });
            width = Parameter("Width", StorageType.Double);
            finish = Parameter("Finish", StorageType.String);
            var leaves = Parameter("Leaves", StorageType.Integer);
            var material = Parameter("Material", StorageType.ElementId);
            document.FamilyManager.Parameters.AddRange(new[] { width, finish, leaves, material });
            var oak = document.AddElement(new Element { Name = "Oak" });

            var wide = new FamilyType { Name = "Wide" };
            wide.Values[width] = 12.5;
            wide.Values[leaves] = 2;
            // Points at the "Oak" element added above, so the model shows "Oak" instead of the id.
            wide.Values[material] = oak.Id;
            // Empty string, which the first test expects to be absent from the Wide type.
            wide.Values[finish] = string.Empty;
            var narrow = new FamilyType { Name = "Narrow" };
            narrow.Values[width] = "7 mm";
            // Id 999 matches no element, and Narrow ends up with the width alone, so this entry is
            // dropped.
            narrow.Values[material] = new ElementId(999);
            // Whitespace-only name; the first test expects this type to be left out of TypeList.
            var blank = new FamilyType { Name = " " };
            blank.Values[width] = 1.0;
            document.FamilyManager.Types.AddRange(new[] { wide, narrow, blank });
            return document;
        }

        [Fact]
        public void FamilyParameterModelHoldsParametersTypesAndCategory()
        {
            var culture = Thread.CurrentThread.CurrentCulture;
            // Pins the thread culture so any number conversion in the service gives the same
            // result on every machine; finally puts back the previous culture.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            try
            {
                var family = _container.Resolve<IFamilyParameterService>().CreateFamilyParameterList(CreateFamilyDocument(out _, out _));

                Assert.Equal("Door", family.Name);
                Assert.Equal("Doors", family.Category);
                Assert.Equal("Oak door", family.ParameterList.Single().Value);
                Assert.Equal(new[] { "Wide", "Narrow" }, family.TypeList.Select(t => t.Name));
                var wide = family.TypeList[0].ParameterList.ToDictionary(p => p.Name, p => p.Value);
                Assert.Equal(12.5, wide["Width"]);
                // The integer stays an integer.
                Assert.Equal(2, wide["Leaves"]);
                // An ElementId value comes out as the referenced element's name.
                Assert.Equal("Oak", wide["Material"]);
                // Finish held an empty string, so it has no entry.
                Assert.False(wide.ContainsKey("Finish"));
                // Narrow keeps only "7 mm": its material id names no element and it has no other
                // values.
                Assert.Equal("7 mm", family.TypeList[1].ParameterList.Single().Value);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void TypeCatalogGivesOneTypePerLineWithTheFamilyParameters()
        {
            var catalog = Path.Combine(_folder, "Door.txt");
            // Header row has an empty first cell over the type names, then columns written with
            // "##" parts; Height is not a parameter of the family. The rows test a quoted name, a
            // quoted cell with a comma and doubled quotes, a short row and a quoted cell starting
            // with a comma.
            File.WriteAllLines(catalog, new[]
            {
                ",Width##LENGTH##MILLIMETERS,Finish##OTHER##,Height##LENGTH##MILLIMETERS",
                "\"900 x 2100\",900,\"Oak, \"\"oiled\"\"\",2100",
                "900 x 2400,900",
                "900 x 2700,900,\",waxed\""
            });

            // The second call below changes both the file (a header without "##" parts) and the
            // last argument, and gets null.
            var family = _container.Resolve<IFamilyParameterService>().CreateCatalogParameterList(CreateFamilyDocument(out _, out _), catalog, true);

            Assert.Equal("Doors", family.Category);
            Assert.Equal(new[] { "900 x 2100", "900 x 2400", "900 x 2700" }, family.TypeList.Select(t => t.Name));
            // The Height cell gives no entry since the family has no such parameter; the comma
            // inside quotes does not split the cell, "" becomes ", and values stay strings.
            Assert.Equal(new object[] { "900", "Oak, \"oiled\"" }, family.TypeList[0].ParameterList.Select(p => p.Value));
            // A row with fewer cells only gives entries for the cells it has.
            Assert.Equal("Width", family.TypeList[1].ParameterList.Single().Name);
            // The comma inside the quoted cell is kept as text.
            Assert.Equal(new object[] { "900", ",waxed" }, family.TypeList[2].ParameterList.Select(p => p.Value));

            File.WriteAllLines(catalog, new[] { ",Width", "A,1" });
            Assert.Null(_container.Resolve<IFamilyParameterService>().CreateCatalogParameterList(CreateFamilyDocument(out _, out _), catalog, false));
        }

        [Fact]
        public void EngNameListKeepsLatinNamesAndTheFirstOfADuplicate()
        {
            var first = new ParameterEntity { Name = "Width" };
            // The Cyrillic name is dropped; " WIDTH " equals "Width" once trimmed and compared
            // without case, so only the earlier one stays; "Height 2" shows that spaces and digits
            // pass.
            var list = new[] { new ParameterEntity { Name = "Ширина" }, first, new ParameterEntity { Name = " WIDTH " }, new ParameterEntity { Name = "Height 2" } };

            var result = _container.Resolve<IFamilyParameterService>().CreateEngNameParameterList(list);

            Assert.Equal(new[] { first, list[3] }, result);
        }

        [Fact]
        public void NamedFamilyListsTheTypesOfThatFamily()
        {
            var document = new Document("/models/Project.rvt");
            // Category is set only on "Standard", and the model's category is read from it.
            var standard = document.AddElement(new ElementType { Name = "Standard", FamilyName = "Chair", Category = new Category { Name = "Furniture" } });
            standard.ParametersMap.Add(new Parameter { Definition = new Definition { Name = "Seats" }, StorageType = StorageType.Integer, Value = 1 });
            document.AddElement(new ElementType { Name = "Wide", FamilyName = "Chair" });
            // A type of another family, which the result must not include.
            document.AddElement(new ElementType { Name = "Plain", FamilyName = "Table" });

            var family = _container.Resolve<IFamilyParameterService>().CreateNamedFamilyParameterList(document, "Chair");

            Assert.Equal("Furniture", family.Category);
            Assert.Equal(new[] { "Standard", "Wide" }, family.TypeList.Select(t => t.Name));
            // The parameter of the first type keeps its integer value.
            Assert.Equal(1, family.TypeList[0].ParameterList.Single().Value);
        }

        [Fact]
        public void SheetViewServiceListsFindsAndExportsViews()
        {
            var document = new Document("/models/Project.rvt");
            var plan = document.AddElement(new View { Name = "Level 1", ViewType = ViewType.FloorPlan });
            var sheet = document.AddElement(new View { Name = "A101", ViewType = ViewType.DrawingSheet });
            // The template view, the view that cannot be printed and the plain element appear in
            // none of the lists below.
            document.AddElement(new View { Name = "Template", ViewType = ViewType.FloorPlan, IsTemplate = true });
            document.AddElement(new View { Name = "Schedule", ViewType = ViewType.FloorPlan, CanBePrinted = false });
            document.AddElement(new Element { Name = "Wall" });
            var service = _container.Resolve<ISheetViewService>();

            // With these flags: (true, false) yields only the sheet, (false, true) the plan and
            // the sheet, and (false, false) nothing.
            Assert.Equal(new[] { sheet }, service.CreateSheetViewList(document, true, false));
            Assert.Equal(new[] { plan, sheet }, service.CreateSheetViewList(document, false, true));
            Assert.Empty(service.CreateSheetViewList(document, false, false));
            Assert.Same(plan, service.GetViewByName(document, "Level 1"));

            var path = service.ExportViewToImage(document, "Level 1", new ImageExportOptions { FilePath = _folder + "/" });
            Assert.Equal(_folder + "/Project - FloorPlan - Level 1.jpg", path);
            Assert.True(File.Exists(path));
            // Exporting a template view throws.
            Assert.ThrowsAny<Exception>(() => service.ExportViewToImage(document, "Template", new ImageExportOptions { FilePath = _folder + "/" }));
        }

        [Fact]
        public void ImportLoadsTheFamilyAndLoadsItAgainWithoutAPrompt()
        {
            var familyFile = Path.Combine(_folder, "Door900.rfa");
            File.WriteAllText(familyFile, "family");
            var document = new Document("/models/Project.rvt");
            var service = _container.Resolve<IFamilyDocumentService>();

            // Import runs inside an open transaction here; the handler test in RevitUserTests
            // opens its own instead.
            using (var transaction = new Transaction(document, "import"))
            {
                transaction.Start();
                Assert.True(service.Import(document, familyFile, new AutomaticFamilyLoadOptions()));
                // A second import with AutomaticFamilyLoadOptions also returns true without
                // asking, and the document still holds one family.
                Assert.True(service.Import(document, familyFile, new AutomaticFamilyLoadOptions()));
                transaction.Commit();
            }

            // The family is named after the file without its extension.
            Assert.Equal("Door900", new FilteredElementCollector(document).OfClass(typeof(Family)).Single().Name);
        }

        [Fact]
        public void ColorLookupNumbersNewKeysAndTellsAChange()
        {
            // The key is built by ColorTransparencyToInt from a color and the third argument, as
            // the indexer below shows; the true and false results pin what each call in this order
            // reports.
            var lookup = new ColorTransparencyLookup();
            var red = new Color(255, 0, 0);

            Assert.False(lookup.AddColorTransparency(ColorHelper.DefaultColor, 10, 0));
            Assert.True(lookup.AddColorTransparency(red, 10, 0));
            Assert.True(lookup.AddColorTransparency(red, 10, 50));
            Assert.True(lookup.AddColorTransparency(red, 80, 0));
            Assert.False(lookup.AddColorTransparency(red, 10, 0));

            // Numbers are given in order from 0, and red at transparency 0 got number 1.
            Assert.Equal(new[] { 0, 1, 2 }, lookup.Values);
            Assert.Equal(1, lookup[ColorHelper.ColorTransparencyToInt(red, 0)]);
        }
    }
}
