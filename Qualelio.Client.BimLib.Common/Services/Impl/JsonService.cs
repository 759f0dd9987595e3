namespace Qualelio.Client.BimLib.Common.Services.Impl
{
    using Newtonsoft.Json;

    internal class JsonService : IJsonService
    {
        public string Serialize(object value)
        {
            return JsonConvert.SerializeObject(value);
        }

        /// <summary>
        /// With Json.NET defaults, the text "null" gives default(T) and a null string throws
        /// ArgumentNullException.
        /// </summary>
        public T Deserialize<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }
    }
}
