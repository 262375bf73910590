/*
 * Json.NET converter that reads string percentages into doubles, yielding 0 for anything
 * unparsable or outside 0 to 1.
 */
using Newtonsoft.Json;
using System;
using System.Globalization;

namespace prinevio.Sources.Services.Config.Obvenex.Dto.Converter
{
    public class JsonPercentageToDoubleConverter : JsonConverter
    {
        private const double DEFAULT_VALUE = 0;

        public JsonPercentageToDoubleConverter()
        {
        }

        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(Double);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            // Only string tokens are parsed: a JSON number or null leaves stringValue null,
            // TryParse then fails and the result is 0.
            var stringValue = reader.Value as String;

            if (stringValue != null)
            {
                // Dots become commas so the fr-FR culture below reads them as the decimal
                // separator, e.g. "0.25" becomes "0,25" and parses to 0.25, while "1.5" parses to
                // 1.5 and is rejected by the range check.
                stringValue = stringValue.Replace(".", ",");
            }

            var isParsed = Double.TryParse(stringValue, NumberStyles.Float, new CultureInfo("fr-FR"), out double value);

            if(isParsed && value >= 0 && value <= 1)
            {
                return value;
            }

            return DEFAULT_VALUE;
        }

        // we only want to read the value from Obvenex
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            throw new NotSupportedException();
        }
    }
}
