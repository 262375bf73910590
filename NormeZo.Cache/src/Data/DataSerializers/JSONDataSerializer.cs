/*
 * Converts values of T to and from JSON text with Json.NET, using settings prepared for NodaTime
 * so that instants and durations round-trip.
 */
using Newtonsoft.Json;
using NodaTime;
using NodaTime.Serialization.JsonNet;

namespace NormeZo.Cache.Data.DataSerializers
{
    public class JSONDataSerializer<T> : IDataSerializer<T>
    {
        readonly JsonSerializerSettings settings;

        public JSONDataSerializer()
        {     
            settings = new JsonSerializerSettings();
            // Time zone ids in the JSON are resolved through NodaTime's serialization provider.
            settings.ConfigureForNodaTime(DateTimeZoneProviders.Serialization);
        }

        public T Deserialize(string data)
        {
            return JsonConvert.DeserializeObject<T>(data, settings);
        }

        public string Serialize(T data)
        {
            return JsonConvert.SerializeObject(data, settings);
        }
    }
}
