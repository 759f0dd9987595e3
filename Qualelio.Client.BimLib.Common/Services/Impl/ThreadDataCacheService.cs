namespace Qualelio.Client.BimLib.Common.Services.Impl
{
    using System.Collections.Generic;
    using System.Threading;

    internal class ThreadDataCacheService : IThreadDataCacheService
    {
        /// <summary>
        /// Each thread gets its own dictionary, so a value Set on one thread reads as null on
        /// another.
        /// </summary>
        private readonly ThreadLocal<Dictionary<string, object>> _data =
            new ThreadLocal<Dictionary<string, object>>(() => new Dictionary<string, object>());

        public void Set(string key, object value)
        {
            _data.Value[key] = value;
        }

        public object Get(string key)
        {
            // A missing key and a key stored with null both give null.
            return _data.Value.TryGetValue(key, out var value) ? value : null;
        }

        public void Delete(string key)
        {
            _data.Value.Remove(key);
        }
    }
}
