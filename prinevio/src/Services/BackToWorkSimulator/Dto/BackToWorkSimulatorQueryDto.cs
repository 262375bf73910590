/*
 * Request body for the simulation call, with each property mapped to its JSON name.
 * NullValueHandling.Ignore only affects the nullable members. The three doubles and the
 * remaining-day count are therefore always written, even when they are 0, while a null code, date
 * or degressive field is left out of the JSON.
 */
using Newtonsoft.Json;
using System;

namespace prinevio.Sources.Services.BackToWorkSimulator.Dto
{
    public class BackToWorkSimulatorQueryDto
    {
        [JsonProperty("salaireBrutJournalier", NullValueHandling = NullValueHandling.Ignore)]
        public double GrossDailyIncome { get; set; }

        [JsonProperty("allocationBruteJournaliere", NullValueHandling = NullValueHandling.Ignore)]
        public double GrossDailyAllocation { get; set; }

        [JsonProperty("gainBrut", NullValueHandling = NullValueHandling.Ignore)]
        public double GrossIncome { get; set; }

        [JsonProperty("dureeReliquat", NullValueHandling = NullValueHandling.Ignore)]
        public int AllocationRemainingDays { get; set; }

        [JsonProperty("codeTypeIndemnisation", NullValueHandling = NullValueHandling.Ignore)]
        public string CompensationTypeCode { get; set; }

        [JsonProperty("dateDecheanceDroitAre", NullValueHandling = NullValueHandling.Ignore)]
        public DateTime? AllocationExpirationDate { get; set; }

        /// <summary>
        /// This member and the four below are set only by the query assembler's degressive branch;
        /// without a degressive allocation they stay null and are not sent.
        /// </summary>
        [JsonProperty("dateCalcul", NullValueHandling = NullValueHandling.Ignore)]
        public DateTime? SimulationDate { get; set; }

        [JsonProperty("estDroitSoumisDegressivite", NullValueHandling = NullValueHandling.Ignore)]
        public bool? HasDegressiveAllocation { get; set; }

        [JsonProperty("estSimuTauxReduit", NullValueHandling = NullValueHandling.Ignore)]
        public bool? IsReducedRateAllocation { get; set; }

        [JsonProperty("allocationJournaliereTauxReduit", NullValueHandling = NullValueHandling.Ignore)]
        public double? ReducedRateDailyAllocation { get; set; }

        [JsonProperty("dateBasculeTauxReduit", NullValueHandling = NullValueHandling.Ignore)]
        public DateTime? ReducedRateStartDate { get; set; }
    }
}
