using System;
using Newtonsoft.Json;

namespace prinevio.Sources.Utils.Json
{
    /// <summary>
    /// Fix postcode encoded as int by converting it to string into json
    /// </summary>
    public class JsonIntToPostcodeConverter : JsonConverter
    {
        /// <summary>
        /// Applies only to string targets, so it must be attached where the JSON holds a number.
        /// </summary>
        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(string);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue,
            JsonSerializer serializer)
        {
            // Left-pads to five digits, so 1000 becomes "01000". The token must be an integer,
            // because the cast from long requires it.
            return ((long) reader.Value).ToString("D5");
        }


        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            // Empty because we are using this one as adapter only
        }
    }
}
