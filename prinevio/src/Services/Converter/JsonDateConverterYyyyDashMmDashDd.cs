/*
 * Configures the shared JSON date converter for dash-separated year-month-day dates that have no
 * time part.
 */
using NormeZo.Commons.Services.Converter;

namespace prinevio.Sources.Services.Converter
{
    public class JsonDateConverterYyyyDashMmDashDd : JsonDateConverter
    {
        public JsonDateConverterYyyyDashMmDashDd() : base("yyyy-MM-dd")
        {
        }
    }
}
