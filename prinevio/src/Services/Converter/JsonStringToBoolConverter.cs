/*
 * Converts nullable booleans to and from the JSON strings "1" and "0". When reading, any other
 * token becomes null, including a number or a true/false literal.
 */
using System;
using Newtonsoft.Json;

namespace prinevio.Sources.Services.Converter
{
    public class JsonStringToBoolConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            // Only bool? is claimed; a plain bool property is not handled by this converter.
            return objectType == typeof(bool?);
        }

        public override object ReadJson(JsonReader reader, Type objectType,
            object existingValue, JsonSerializer serializer)
        {
            var value = reader.Value;
            // The patterns match strings only, so a JSON integer 1, which the reader supplies as a
            // long, falls to the default case and gives null.
            switch (value)
            {
                case "1":
                    return true;
                case "0":
                    return false;
                default:
                    return null;
            }
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            var serializedValue = (bool?)value;
            // A null value writes nothing, while true and false become "1" and "0".
            if (serializedValue != null)
            {
                writer.WriteValue(serializedValue.Value ? "1" : "0");
            }
        }
    }
}
