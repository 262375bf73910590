/*
 * Date range for a job-search attribute, with both ends going through
 * JsonDateConverterYyyyDashMmDashDd.
 */
using Newtonsoft.Json;
using prinevio.Sources.Services.Converter;
using System;

namespace prinevio.Sources.Services.EnrichedActualization.Dto.MyJobSearch
{
    public class JobSearchAttributePeriodDto
    {
        /// <summary>
        /// DateBegin is non-nullable, so it is always written, as DateTime.MinValue when unset.
        /// Only DateEnd can be left out, by being null.
        /// </summary>
        [JsonProperty("debut", NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(JsonDateConverterYyyyDashMmDashDd))]
        public DateTime DateBegin
        {
            get; set;
        }

        [JsonProperty("fin", NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(JsonDateConverterYyyyDashMmDashDd))]
        public DateTime? DateEnd
        {
            get; set;
        }
    }
}
