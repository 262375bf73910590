using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace prinevio.Sources.Services.Converter
{
    /// <summary>
    /// A list of change of situation codes ("IN", "SS"...), sent as a JSON array of strings. A
    /// missing list reads as an empty one; empty codes are dropped.
    /// </summary>
    public class JsonStatusChangeListConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(List<string>);
        }

        public override object ReadJson(JsonReader reader, Type objectType,
            object existingValue, JsonSerializer serializer)
        {
            var codes = new List<string>();
            if (reader.TokenType == JsonToken.StartArray)
            {
                foreach (var item in JArray.Load(reader))
                {
                    var code = item.Type == JTokenType.Null ? null : item.ToString().Trim();
                    if (!string.IsNullOrEmpty(code))
                    {
                        codes.Add(code);
                    }
                }
            }
            return codes;
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            var codes = value as List<string> ?? new List<string>();
            writer.WriteStartArray();
            foreach (var code in codes)
            {
                writer.WriteValue(code);
            }
            writer.WriteEndArray();
        }
    }
}
