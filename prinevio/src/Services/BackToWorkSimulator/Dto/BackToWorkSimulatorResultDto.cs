/*
 * Response body of the simulation call, which the result assembler maps to the result model. With
 * NullValueHandling.Ignore, a missing or null JSON value leaves the default: 0 for the doubles and
 * null for the remaining-days estimate.
 */
using Newtonsoft.Json;

namespace prinevio.Sources.Services.BackToWorkSimulator.Dto
{
    public class BackToWorkSimulatorResultDto
    {
        [JsonProperty("allocationMensuelle", NullValueHandling = NullValueHandling.Ignore)]
        public double MonthlyAllocation { get; set; }

        /// <summary>
        /// Nullable, so that an absent estimate can be told apart from zero when the assembler
        /// casts it.
        /// </summary>
        [JsonProperty("soldePrevisionnelReliquat", NullValueHandling = NullValueHandling.Ignore)]
        public double? AllocationRemainingDaysEstimate { get; set; }

        [JsonProperty("montantCRC", NullValueHandling = NullValueHandling.Ignore)]
        public double CrcTaxAmount { get; set; }

        [JsonProperty("montantCSG", NullValueHandling = NullValueHandling.Ignore)]
        public double CsgTaxAmount { get; set; }

        [JsonProperty("montantCRDS", NullValueHandling = NullValueHandling.Ignore)]
        public double CrdsTaxAmount { get; set; }
    }
}
