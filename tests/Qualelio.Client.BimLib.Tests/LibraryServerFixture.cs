using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Autofac;
using Qualelio.Client.BimLib.User.Services;

namespace Qualelio.Client.BimLib.Tests
{
    /// <summary>
    /// The library server stand-in on a free loopback port, serving a copy of its sample data, and
    /// the address set through IUserOptionService as the settings form does.
    /// </summary>
    public sealed class LibraryServerFixture : IDisposable
    {
        private readonly LibraryServer.LibraryServer _server;

        public LibraryServerFixture()
        {
            DataFolder = AppContainer.NewTempFolder();
            CopyFolder(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LibraryServerData"), DataFolder);
            Port = FreePort();
            _server = new LibraryServer.LibraryServer(Port, DataFolder);
            _server.Start();
            Home = Path.Combine(AppContainer.NewTempFolder(), "Lib");
            using (var container = AppContainer.Build(Home))
            {
                container.Resolve<IUserOptionService>().SetServerAddress("127.0.0.1:" + Port);
            }
        }

        public string DataFolder { get; }

        public int Port { get; }

        /// <summary>
        /// The install location of the add-in: its config (the server address) lies beside it.
        /// </summary>
        public string Home { get; }

        public void Dispose()
        {
            _server.Dispose();
        }

        /// <summary>
        /// Resolves a service on the calling thread, with the install location in its thread cache.
        /// </summary>
        public T Resolve<T>(IContainer container)
        {
            AppContainer.SetHome(container, Home);
            return container.Resolve<T>();
        }

        public static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private static void CopyFolder(string from, string to)
        {
            foreach (var file in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
            {
                var target = Path.Combine(to, file.Substring(from.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target);
            }
        }
    }
}
