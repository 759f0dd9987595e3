namespace Qualelio.Client.BimLib.Common.Services
{
    /// <summary>
    /// Values kept for the calling thread only.
    /// </summary>
    public interface IThreadDataCacheService
    {
        void Set(string key, object value);

        object Get(string key);

        void Delete(string key);
    }
}
