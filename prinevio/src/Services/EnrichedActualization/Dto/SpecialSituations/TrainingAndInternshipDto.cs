/*
 * Name-and-PeriodDto pair that SpecialSituationsDto reuses for both its Training and Internship
 * fields. Each part is omitted when null.
 */
using Newtonsoft.Json;

namespace prinevio.Sources.Services.EnrichedActualization.Dto.SpecialSituations
{
    public class TrainingAndInternshipDto
    {
        [JsonProperty("nom", NullValueHandling = NullValueHandling.Ignore)]
        public string Name
        {
            get; set;
        }

        [JsonProperty("periode", NullValueHandling = NullValueHandling.Ignore)]
        public PeriodDto Period
        {
            get; set;
        }
    }
}
