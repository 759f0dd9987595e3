namespace Qualelio.Client.BimLib.Common.Services.Impl
{
    using System.IO;
    using Entities;

    /// <summary>
    /// Keeps one JSON file per key in the install location joined with the config folder, both
    /// read from the thread data cache.
    /// </summary>
    internal class ConfiguratorService : IConfiguratorService
    {
        private const string AssemblyHomeKey = "app.thread.data.key.shell.assembly.home";
        private const string ConfigKey = "app.thread.data.key.shell.config";
        private const string FileNameTemplate = "{0}.json";

        private readonly IJsonService _jsonService;
        private readonly IThreadDataCacheService _threadDataCacheService;

        public ConfiguratorService(IJsonService jsonService, IThreadDataCacheService threadDataCacheService)
        {
            _jsonService = jsonService;
            _threadDataCacheService = threadDataCacheService;
        }

        public ConfigNode Get(string key)
        {
            var path = GetFilePath(key);
            return File.Exists(path) ? _jsonService.Deserialize<ConfigNode>(File.ReadAllText(path)) : new ConfigNode();
        }

        public void Set(string key, ConfigNode node, ConfigDestination destination)
        {
            var path = GetFilePath(key);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, _jsonService.Serialize(node));
        }

        private string GetFilePath(string key)
        {
            // The config folder starts with a separator ("/../User"), so it is appended to the
            // install location rather than combined with it.
            var folder = (string)_threadDataCacheService.Get(AssemblyHomeKey) + (string)_threadDataCacheService.Get(ConfigKey);
            return Path.Combine(Path.GetFullPath(folder), string.Format(FileNameTemplate, key));
        }
    }
}
