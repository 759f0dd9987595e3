namespace Qualelio.Client.BimLib.Common.Services
{
    /// <summary>
    /// JsonService implements this over Json.NET with its default settings.
    /// </summary>
    public interface IJsonService
    {
        string Serialize(object value);

        T Deserialize<T>(string json);
    }
}
