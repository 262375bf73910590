/*
 * Configures the shared JSON date converter with a day/month/four-digit-year pattern followed by
 * 24-hour hours and minutes.
 */
using NormeZo.Commons.Services.Converter;

namespace prinevio.Sources.Services.Converter
{
    public class JsonDateConverterDdmmyyyyhHmm : JsonDateConverter
    {
        public JsonDateConverterDdmmyyyyhHmm() : base("dd/MM/yyyy HH:mm")
        {
        }
    }
}
