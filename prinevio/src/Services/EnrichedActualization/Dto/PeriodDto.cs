/*
 * Optional date range shared by the special-situation DTOs. Each end goes through
 * JsonDateConverterYyyyDashMmDashDd and is omitted when null, so a range with one end set writes a
 * single key.
 */
using Newtonsoft.Json;
using prinevio.Sources.Services.Converter;
using System;

namespace prinevio.Sources.Services.EnrichedActualization.Dto
{
    public class PeriodDto
    {
        [JsonProperty("debut", NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(JsonDateConverterYyyyDashMmDashDd))]
        public DateTime? StartDate
        {
            get; set;
        }

        [JsonProperty("fin", NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(JsonDateConverterYyyyDashMmDashDd))]
        public DateTime? EndDate
        {
            get; set;
        }
    }
}
