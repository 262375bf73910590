/*
 * A single start date, converted through JsonDateConverterYyyyDashMmDashDd. Being non-nullable, it
 * is always written, as DateTime.MinValue when unset, so it drops out of the JSON only when the
 * owning object is null.
 */
using Newtonsoft.Json;
using prinevio.Sources.Services.Converter;
using System;

namespace prinevio.Sources.Services.EnrichedActualization.Dto.SpecialSituations
{
    public class StartDateDto
    {
        [JsonProperty("dateDebut", NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(JsonDateConverterYyyyDashMmDashDd))]
        public DateTime StartDate
        {
            get; set;
        }
    }
}
