/*
 * Models the JSON "indicateur" block, whose only member is an activity counter with a total
 * amount, fee count and two hour counts.
 */
using Newtonsoft.Json;

namespace prinevio.Sources.Services.EnrichedActualization.Dto
{
    public class IndicatorsDto
    {
        [JsonProperty("compteurActivite", NullValueHandling = NullValueHandling.Ignore)]
        public MyActivitiesIndicatorsDto MyActivitiesIndicators { get; set; }
    }

    public class MyActivitiesIndicatorsDto
    {
        /// <summary>
        /// Every counter is nullable and skipped when null, so an indicator the server did not send
        /// stays null rather than zero. Only the amount is a double, and the counts are whole
        /// numbers.
        /// </summary>
        [JsonProperty("montantTotal", NullValueHandling = NullValueHandling.Ignore)]
        public double? TotalSalary { get; set; }

        [JsonProperty("nbCachets", NullValueHandling = NullValueHandling.Ignore)]
        public int? FeesCount { get; set; }

        [JsonProperty("nbHeuresTotales", NullValueHandling = NullValueHandling.Ignore)]
        public int? TotalWorkedHoursCount { get; set; }

        [JsonProperty("nbHeuresTravailles", NullValueHandling = NullValueHandling.Ignore)]
        public int? WorkedHoursCount { get; set; }
    }
}
