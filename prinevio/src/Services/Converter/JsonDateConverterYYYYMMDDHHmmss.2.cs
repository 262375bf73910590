/*
 * Passes the fixed pattern yyyyMMddHHmmss, fourteen digits with no separators, to the base
 * JsonDateConverter.
 */
using NormeZo.Commons.Services.Converter;

namespace prinevio.Sources.Services.Converter
{
    public class JsonDateConverterYYYYMMDDHHmmss : JsonDateConverter
    {
        public JsonDateConverterYYYYMMDDHHmmss() : base("yyyyMMddHHmmss")
        {

        }
    }
}
