namespace NormeZo.Commons.Services.Converter
{
    /// <summary>
    /// Converter to (de)serialize json from pattern "ddMMyyyy" to DateTime object.
    /// </summary>
    public class JsonDateConverterDDMMYYYY : JsonDateConverter
    {
        /// <summary>
        /// Day and month are zero-padded, no separators: day 7, month 3 gives "0703" plus the year.
        /// </summary>
        public JsonDateConverterDDMMYYYY() : base("ddMMyyyy")
        {
        }
    }
}
