/*
 * Holds the eligibility code. Because of NullValueHandling.Ignore, a JSON null is skipped and
 * EligibilityCode stays 0.
 */
using Newtonsoft.Json;

namespace prinevio.Sources.Services.Allocation.Dto
{
    public class AllocationRequestEligibilityDto
    {
        [JsonProperty("codeEligibiliteDal", NullValueHandling = NullValueHandling.Ignore)]
        public int EligibilityCode { get; set; }
    }
}
