using System;
using System.IO;
using Autofac;
using Qualelio.Client.BimLib.User.Services;
using Xunit;

namespace Qualelio.Client.BimLib.Tests
{
    public class UserOptionServiceTests
    {
        /// <summary>
        /// Per-instance home so tests never share a stored address.
        /// </summary>
        private readonly string _home = Path.Combine(AppContainer.NewTempFolder(), "Lib");

        [Fact]
        public void ServerAddressIsNormalisedAndSurvivesANewContainer()
        {
            using (var container = AppContainer.Build(_home))
            {
                container.Resolve<IUserOptionService>().SetServerAddress("Host:8080");
                Assert.Equal("http://host:8080", container.Resolve<IUserOptionService>().GetServerAddress());
                Assert.Equal("http://host:8080/api/", container.Resolve<IWebService>().GetServerAddress());
            }

            // The file sits in a "User" folder next to the Lib home, not inside it.
            Assert.True(File.Exists(Path.Combine(Path.GetDirectoryName(_home), "User", "WebService.json")));
            using (var container = AppContainer.Build(_home))
            {
                Assert.Equal("http://host:8080", container.Resolve<IUserOptionService>().GetServerAddress());
            }
        }

        [Fact]
        public void AddressWithApiIsNotDoubledAndNullThrows()
        {
            using (var container = AppContainer.Build(_home))
            {
                var service = container.Resolve<IUserOptionService>();
                service.SetServerAddress("https://Server/api/");
                // A given "/api/" is kept once and dropped from the plain address; the https
                // scheme stays.
                Assert.Equal("https://server/api/", container.Resolve<IWebService>().GetServerAddress());
                Assert.Equal("https://server", service.GetServerAddress());
                // "apihost" starts with "api" yet stays whole: only a trailing "/api/" segment is
                // treated as the API part.
                service.SetServerAddress("apihost:8080");
                Assert.Equal("http://apihost:8080/api/", container.Resolve<IWebService>().GetServerAddress());
                Assert.Equal("http://apihost:8080", service.GetServerAddress());
                // Null is rejected with ArgumentNullException.
                Assert.Throws<ArgumentNullException>(() => service.SetServerAddress(null));
            }
        }
    }
}
