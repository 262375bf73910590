using System.Globalization;
using Newtonsoft.Json.Converters;

namespace NormeZo.Commons.Services.Converter
{
    /// <summary>
    /// (De)serializes a DateTime (or DateTime?) as a string of the given pattern, in the invariant
    /// culture. An empty string reads as null for a DateTime?.
    /// </summary>
    public class JsonDateConverter : IsoDateTimeConverter
    {
        public JsonDateConverter(string format)
        {
            DateTimeFormat = format;
            Culture = CultureInfo.InvariantCulture;
        }
    }
}
