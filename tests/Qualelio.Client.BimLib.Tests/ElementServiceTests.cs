using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using Qualelio.Client.BimLib.User.Entities;
using Qualelio.Client.BimLib.User.Services;
using Xunit;

namespace Qualelio.Client.BimLib.Tests
{
    /// <summary>
    /// Expected ids, names and counts follow the JSON in the fixture's data folder; editing that
    /// data means editing these tests.
    /// </summary>
    public class ElementServiceTests : IClassFixture<LibraryServerFixture>, IDisposable
    {
        private static readonly Guid Door900 = new Guid("40000000-0000-0000-0000-000000000001");
        private static readonly Guid Door700 = new Guid("40000000-0000-0000-0000-000000000002");
        private static readonly Guid Window = new Guid("40000000-0000-0000-0000-000000000003");
        private static readonly Guid Chair = new Guid("40000000-0000-0000-0000-000000000004");
        private static readonly Guid MaterialFilter = new Guid("20000000-0000-0000-0000-000000000002");
        private static readonly Guid WidthFilter = new Guid("20000000-0000-0000-0000-000000000004");
        private static readonly Guid Architecture = new Guid("30000000-0000-0000-0000-000000000001");

        private readonly LibraryServerFixture _fixture;
        private readonly IContainer _container;

        public ElementServiceTests(LibraryServerFixture fixture)
        {
            _fixture = fixture;
            _container = AppContainer.Build(fixture.Home);
        }

        public void Dispose()
        {
            _container.Dispose();
        }

        private T Resolve<T>()
        {
            return _fixture.Resolve<T>(_container);
        }

        [Fact]
        public async Task ListsAndCountsAllComponents()
        {
            var list = await Resolve<IElementService>().GetElementList();
            // Order matters: the list must keep the order of the components in the data.
            Assert.Equal(new[] { Door900, Door700, Window, Chair }, list.Select(e => e.Id));
            Assert.Equal("Door 900", list[0].AttrList.First(a => a.Name == "Name").Value);
            Assert.Equal(ElementFileType.Main, list[0].FileList.First().Type);
            Assert.Equal(4, await Resolve<IElementService>().GetElementCount());
        }

        [Fact]
        public async Task GivesTheElementViewConfig()
        {
            var config = await Resolve<IElementService>().GetElementViewConfig();
            Assert.Equal(ElementViewSectionConfigLocation.Name, config.Sections.First().Location);
            Assert.Contains(config.Sections, s => s.Location == ElementViewSectionConfigLocation.TabList && s.Type == ElementViewSectionConfigType.FileList);
        }

        [Fact]
        public async Task SearchFiltersByEachCriterionAndCountsTheSame()
        {
            // Upper case on purpose: text search must ignore case.
            var text = new ElementSearchRequest { Text = "DOOR" };
            var lookup = new ElementSearchRequest();
            lookup.LookupList.Add(new SearchLookupValue { Id = MaterialFilter });
            // Only components holding this value of the material filter may match.
            lookup.LookupList[0].ValueList.Add(new Guid("22000000-0000-0000-0000-000000000002"));
            var classifier = new ElementSearchRequest();
            classifier.ClassifierIdList.Add(Architecture);
            var range = new ElementSearchRequest();
            // Bounds are inclusive: widths between 600 and 1000 keep both doors.
            range.RangeList.Add(new SearchRangeValue { Id = WidthFilter, FromValue = 600, ToValue = 1000 });
            var openRange = new ElementSearchRequest();
            // No ToValue means no upper bound.
            openRange.RangeList.Add(new SearchRangeValue { Id = WidthFilter, FromValue = 1000 });
            // Criteria combine with AND: "door" alone gives both doors, and width at most 800
            // leaves Door700.
            var together = new ElementSearchRequest { Text = "door" };
            together.RangeList.Add(new SearchRangeValue { Id = WidthFilter, ToValue = 800 });

            await AssertSearch(text, Door900, Door700);
            await AssertSearch(lookup, Door900, Chair);
            await AssertSearch(classifier, Door900, Door700, Window);
            await AssertSearch(range, Door900, Door700);
            await AssertSearch(openRange, Window);
            await AssertSearch(together, Door700);
        }

        private async Task AssertSearch(ElementSearchRequest request, params Guid[] expected)
        {
            var list = await Resolve<IElementService>().Search(request);
            Assert.Equal(expected, list.Select(e => e.Id));
            // The count must agree with the search for every request.
            Assert.Equal(expected.Length, await Resolve<IElementService>().GetElementCount(request));
        }

        [Fact]
        public async Task GivesFilterConfigAndSearchesFilterValues()
        {
            var config = await Resolve<IFilterService>().GetConfig();
            Assert.Equal(new[] { 1, 2, 4 }, config.Filters.Select(f => f.Type));
            // "STE" must match "Steel" as a case-insensitive substring.
            var values = await Resolve<IFilterService>().SearchFilter(MaterialFilter, "STE");
            Assert.Equal("Steel", values.Single().Label);
        }

        [Fact]
        public async Task GivesTheClassifierTreeAndTheChildrenOfATopNode()
        {
            var root = await Resolve<IClassifierFilterService>().GetData();
            Assert.Equal(new[] { "Architecture", "Furniture" }, root.ChildList.Select(c => c.Node.Value));
            var children = await Resolve<IClassifierFilterService>().GetItemChildList(Architecture);
            Assert.Equal(new[] { "Doors", "Windows" }, children.Select(c => c.Node.Value));
            // Doors is not a top node, and the result for it is null, not an empty list.
            Assert.Null(await Resolve<IClassifierFilterService>().GetItemChildList(children[0].Node.Id));

            var classifierFile = Path.Combine(_fixture.DataFolder, "classifier.json");
            var tree = File.ReadAllText(classifierFile);
            // The data folder is shared by every test of this class, so the finally must put the
            // tree back even when the assert fails.
            File.WriteAllText(classifierFile, "null");
            try
            {
                Assert.Null(await Resolve<IClassifierFilterService>().GetItemChildList(Architecture));
            }
            finally
            {
                File.WriteAllText(classifierFile, tree);
            }
        }
    }
}
