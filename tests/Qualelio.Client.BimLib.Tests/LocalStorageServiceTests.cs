/*
 * Drives ILocalStorageService.DownloadFile against the loopback library server from
 * LibraryServerFixture, with file addresses built by IElementService. Each test gets its own
 * container built from the fixture's Home, so the stored server address is found, and resolves
 * services through the fixture so the install location is set on the calling thread. The cases are
 * a relative name landing under Qualelio/<component id> in the documents folder, a rooted path
 * used as given, a name climbing out with "..", an existing locked file, and a family file fetched
 * without signing in.
 */
using System;
using System.IO;
using System.Net;
using System.Threading.Tasks;
using Autofac;
using Qualelio.Client.BimLib.User.Services;
using Xunit;

namespace Qualelio.Client.BimLib.Tests
{
    /// <summary>
    /// Downloads as the preview, open and save-as commands make them; test.runsettings points HOME
    /// (the documents folder under Mono) at a temp folder.
    /// </summary>
    public class LocalStorageServiceTests : IClassFixture<LibraryServerFixture>, IDisposable
    {
        private static readonly Guid Door900 = new Guid("40000000-0000-0000-0000-000000000001");
        private static readonly Guid FamilyFile = new Guid("50000000-0000-0000-0000-000000000001");

        private readonly LibraryServerFixture _fixture;
        private readonly IContainer _container;
        /// <summary>
        /// Base of every relative download path the tests expect; read once per test instance.
        /// </summary>
        private readonly string _documents = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

        public LocalStorageServiceTests(LibraryServerFixture fixture)
        {
            _fixture = fixture;
            // xUnit makes a new instance for each test, so each test gets its own container and
            // sign-in state while the server fixture is shared; Dispose releases the container.
            _container = AppContainer.Build(fixture.Home);
        }

        public void Dispose()
        {
            _container.Dispose();
        }

        private T Resolve<T>()
        {
            // Goes through the fixture so the install location is set on this thread before
            // resolving; resolving straight from _container would skip that step.
            return _fixture.Resolve<T>(_container);
        }

        private async Task SignIn()
        {
            // Credentials accepted by the sample server data; the .rfa downloads need this first,
            // as the last test shows a 401 without it.
            await Resolve<ISecurityService>().Login("user", "password");
        }

        [Fact]
        public async Task DownloadsIntoTheComponentFolder()
        {
            // The preview is fetched without signing in and saved under another name, so the
            // second assert compares bytes with the server's copy, not names.
            var address = Resolve<IElementService>().GetFileAddressByElementId(Door900, "Door900.png");

            var path = await Resolve<ILocalStorageService>().DownloadFile(address, "Preview.jpg", Door900);

            Assert.Equal(Path.Combine(_documents, "Qualelio", Door900.ToString(), "Preview.jpg"), path);
            Assert.Equal(File.ReadAllBytes(Path.Combine(_fixture.DataFolder, "files", Door900.ToString(), "Door900.png")), File.ReadAllBytes(path));
        }

        [Fact]
        public async Task DownloadsToARootedPathThatTheUserChose()
        {
            await SignIn();
            var address = Resolve<IElementService>().GetFileAddressByFileId(FamilyFile, "Door900.rfa");
            // Each rooted target is in its own new temp folder, so runs never collide.
            var chosen = Path.Combine(AppContainer.NewTempFolder(), "Saved.rfa");

            Assert.Equal(chosen, await Resolve<ILocalStorageService>().DownloadFile(address, chosen, Door900));
            Assert.StartsWith("Placeholder", File.ReadAllText(chosen));
        }

        [Fact]
        public async Task RefusesANameLeavingStorage()
        {
            await SignIn();
            var address = Resolve<IElementService>().GetFileAddressByFileId(FamilyFile, "Door900.rfa");
            // Two ".." segments would resolve above the component folder; DownloadFile throws
            // ArgumentException instead of writing there.
            await Assert.ThrowsAsync<ArgumentException>(() =>
                Resolve<ILocalStorageService>().DownloadFile(address, Path.Combine("..", "..", "Door900.rfa"), Door900));
        }

        [Fact]
        public async Task GivesAFileHeldOpenAsItIs()
        {
            await SignIn();
            var address = Resolve<IElementService>().GetFileAddressByFileId(FamilyFile, "Door900.rfa");
            var path = Path.Combine(_documents, "Qualelio", Door900.ToString(), "Door900.rfa");
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, "open elsewhere");
            // FileShare.None keeps the file locked as if open elsewhere: DownloadFile still
            // returns the path, and the check after the block shows the contents were left as they
            // were.
            using (new FileStream(path, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
            {
                Assert.Equal(path, await Resolve<ILocalStorageService>().DownloadFile(address, "Door900.rfa", Door900));
            }

            Assert.Equal("open elsewhere", File.ReadAllText(path));
        }

        [Fact]
        public async Task RefusesADownloadWithoutTheToken()
        {
            var address = Resolve<IElementService>().GetFileAddressByFileId(FamilyFile, "Door900.rfa");
            var chosen = Path.Combine(AppContainer.NewTempFolder(), "Saved.rfa");
            // No SignIn in this test, so this container holds no token; the server answers 401 and
            // the WebException carries that response.
            var error = await Assert.ThrowsAsync<WebException>(() => Resolve<ILocalStorageService>().DownloadFile(address, chosen, Door900));
            Assert.Equal(HttpStatusCode.Unauthorized, ((HttpWebResponse)error.Response).StatusCode);
        }
    }
}
