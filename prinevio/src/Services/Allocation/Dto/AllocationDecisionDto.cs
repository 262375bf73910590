/*
 * Describes the decision on an allocation request, decoded by Newtonsoft.Json from the service's
 * JSON field names given in each JsonProperty.
 */
using System;
using Newtonsoft.Json;

namespace prinevio.Sources.Services.Allocation.Dto
{
    public class AllocationDecisionDto
    {
        [JsonProperty("codeOrigineDemande")]
        public string AllocationRequestOriginCode { get; set; }

        [JsonProperty("typeDemandee")]
        public string AllocationRequestType { get; set; }

        /// <summary>
        /// This is a non-nullable DateTime, so an absent field leaves DateTime.MinValue rather than
        /// null.
        /// </summary>
        [JsonProperty("datePremierJourIndemnisable")]
        public DateTime AllocationRequestFirstDayCompensation { get; set; }

        [JsonProperty("montantJournalierNet")]
        public double AllocationRequestDailyCompensation { get; set; }
        
        /// <summary>
        /// Like FullCompensationDuration, this is an int, and an absent field leaves it at 0.
        /// </summary>
        [JsonProperty("dureeTheoriqueDroit")]
        public int AllocationRequestCompensationDuration { get; set; }
        
        [JsonProperty("dateLimiteIndemnisation")]
        public DateTime AllocationRequestCompensationEnd { get; set; }
        
        /// <summary>
        /// This code and its label come as a pair, read from codeMotifRejet and libelleMotifRejet.
        /// </summary>
        [JsonProperty("codeMotifRejet")]
        public string AllocationRequestRejectedReasonCode { get; set; }
        
        [JsonProperty("libelleMotifRejet")]
        public string AllocationRequestRejectedReason { get; set; }

        [JsonProperty("estDroitSoumisDegressivite")]
        public bool IsCompensationDegressive { get; set; }
        
        [JsonProperty("dureeTauxPlein")]
        public int FullCompensationDuration { get; set; }
    }
}
