namespace NormeZo.Commons.Services.Converter
{
    /// <summary>
    /// Converter to (de)serialize json from pattern "yyyyMMdd" to DateTime object.
    /// </summary>
    public class JsonDateConverterYYYYMMDD : JsonDateConverter
    {
        /// <summary>
        /// Year comes first, then month and day, each zero-padded: day 7, month 3 ends "0307".
        /// </summary>
        public JsonDateConverterYYYYMMDD() : base("yyyyMMdd")
        {
        }
    }
}
