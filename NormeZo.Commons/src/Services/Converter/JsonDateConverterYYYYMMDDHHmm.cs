namespace NormeZo.Commons.Services.Converter
{
    /// <summary>
    /// Converter to (de)serialize json from pattern "yyyyMMddHHmm" to DateTime object.
    /// </summary>
    public class JsonDateConverterYYYYMMDDHHmm : JsonDateConverter
    {
        /// <summary>
        /// HH is a 24-hour clock and there are no seconds: 2:05 pm ends in "1405".
        /// </summary>
        public JsonDateConverterYYYYMMDDHHmm() : base("yyyyMMddHHmm")
        {
        }
    }
}
