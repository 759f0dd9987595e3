namespace Qualelio.Client.BimLib.Common.Services
{
    using Entities;

    /// <summary>
    /// Config nodes stored by key in the folder that the thread data cache names.
    /// </summary>
    public interface IConfiguratorService
    {
        /// <summary>
        /// An empty node when nothing is stored under the key.
        /// </summary>
        ConfigNode Get(string key);

        void Set(string key, ConfigNode node, ConfigDestination destination);
    }
}
