using System;
using Newtonsoft.Json;

namespace NormeZo.Commons.Services.Converter
{
    /// <summary>
    /// Reads a JSON string with its first character in upper case, e.g. "paris nord" as
    /// "Paris nord"; the rest of the string is kept as sent. Writing leaves the string unchanged.
    /// </summary>
    public class JsonFirstCharToUpperConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(string);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            var value = reader.Value as string;
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }
            return char.ToUpperInvariant(value[0]) + value.Substring(1);
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            writer.WriteValue(value);
        }
    }
}
