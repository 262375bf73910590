/*
 * Configures the shared JSON date converter for compact timestamps running from year to seconds,
 * with no separators and a 24-hour clock.
 */
using NormeZo.Commons.Services.Converter;

namespace prinevio.Sources.Services.Converter
{
    public class JsonDateConverterYyyymmddhHmmss : JsonDateConverter
    {
        public JsonDateConverterYyyymmddhHmmss() : base("yyyyMMddHHmmss")
        {
        }
    }
}
