/*
 * Configures the shared JSON date converter for dash-separated year-month-day dates followed by a
 * space and a 24-hour time with seconds.
 */
using NormeZo.Commons.Services.Converter;

namespace prinevio.Sources.Services.Converter
{
    public class JsonDateConverterReadableDateWithDashSeparator : JsonDateConverter
    {
        public JsonDateConverterReadableDateWithDashSeparator() : base("yyyy-MM-dd HH:mm:ss")
        {
        }
    }
}
