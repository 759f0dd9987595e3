using System;
using System.IO;
using System.Threading.Tasks;
using Autofac;
using Qualelio.Client.BimLib.User.Entities;
using Qualelio.Client.BimLib.User.Services;
using Xunit;

namespace Qualelio.Client.BimLib.Tests
{
    public class SecurityServiceTests : IClassFixture<LibraryServerFixture>
    {
        private readonly LibraryServerFixture _fixture;

        public SecurityServiceTests(LibraryServerFixture fixture)
        {
            _fixture = fixture;
        }

        [Fact]
        public async Task SignInStoresTheTokensAndRaisesTheEvent()
        {
            using (var container = AppContainer.Build(_fixture.Home))
            {
                var userData = container.Resolve<IUserDataService>();
                IsAuthorizedChangedEventArgs raised = null;
                // Subscribed before Login so the event raised during it is caught.
                userData.IsAuthorizedChanged += (sender, e) => raised = e;
                Assert.False(userData.IsAuthorized);

                var response = await container.Resolve<ISecurityService>().Login("user", "password");

                Assert.True(userData.IsAuthorized);
                Assert.Equal(response.AccessToken, userData.AccessToken);
                Assert.Equal("user", raised.UserName);
            }
        }

        [Fact]
        public async Task WrongPasswordLeavesTheUserSignedOut()
        {
            using (var container = AppContainer.Build(_fixture.Home))
            {
                var userData = container.Resolve<IUserDataService>();
                var raised = false;
                userData.IsAuthorizedChanged += (sender, e) => raised = true;

                // A failed sign-in shows up as a null response, not an exception.
                Assert.Null(await container.Resolve<ISecurityService>().Login("user", "wrong"));

                Assert.False(userData.IsAuthorized);
                Assert.Null(userData.AccessToken);
                Assert.False(raised);
            }
        }

        [Fact]
        public async Task InitConfigReadsTheLoginSwitch()
        {
            var loginData = Path.Combine(_fixture.DataFolder, "login.json");
            // login.json is in the data copy that every test of this class shares, so the original
            // text is written back in finally.
            var original = File.ReadAllText(loginData);
            try
            {
                // Plain text replace: it only takes effect if the file holds exactly
                // "\"IsEnabled\": true" with one space.
                File.WriteAllText(loginData, original.Replace("\"IsEnabled\": true", "\"IsEnabled\": false"));
                using (var container = AppContainer.Build(_fixture.Home))
                {
                    var security = container.Resolve<ISecurityService>();
                    await security.InitConfig();
                    Assert.False(security.IsLoginEnabled);
                }
            }
            finally
            {
                File.WriteAllText(loginData, original);
            }
        }

        [Fact]
        public async Task InitConfigFallsBackToEnabledWhenTheServerIsOut()
        {
            var home = Path.Combine(AppContainer.NewTempFolder(), "Lib");
            using (var container = AppContainer.Build(home))
            {
                // A new home and a port that was free and then released, so nothing listens there;
                // InitConfig's request fails and IsLoginEnabled stays true.
                container.Resolve<IUserOptionService>().SetServerAddress("127.0.0.1:" + LibraryServerFixture.FreePort());
                var security = container.Resolve<ISecurityService>();
                await security.InitConfig();
                Assert.True(security.IsLoginEnabled);
            }
        }
    }
}
