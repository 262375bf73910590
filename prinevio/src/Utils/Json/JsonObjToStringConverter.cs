using Newtonsoft.Json;
using System;

namespace prinevio.Sources.Utils.Json
{
    /// <summary>
    /// Fix empty object encoded to a string object by converting it to empty string into json
    /// </summary>
    public class JsonObjToStringConverter : JsonConverter
    {
        /// <summary>
        /// Accepts every type, so it should be attached only where a plain string result is wanted.
        /// </summary>
        public override bool CanConvert(Type objectType)
        {
            return true;
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue,
            JsonSerializer serializer)
        {
            // A null token becomes "" instead of null.
            if(reader.Value == null)
            {
                reader.Skip();
                return "";
            }
            return reader.Value.ToString();
        }


        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            // Empty because we are using this one as adapter only
        }
    }
}
