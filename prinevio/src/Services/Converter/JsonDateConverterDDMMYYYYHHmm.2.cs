/*
 * Configures the shared JsonDateConverter with a day/month/year, 24-hour hours:minutes pattern.
 */
namespace prinevio.Sources.Services.Converter
{
    public class JsonDateConverterDDMMYYYYHHmm : NormeZo.Commons.Services.Converter.JsonDateConverter
    {
        public JsonDateConverterDDMMYYYYHHmm() : base("dd/MM/yyyy HH:mm")
        {
        }
    }
}
