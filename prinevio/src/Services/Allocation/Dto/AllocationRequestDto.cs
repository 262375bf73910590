/*
 * State of an allocation request as sent by the service: a status code, its labels and three
 * dates.
 */
using System;
using Newtonsoft.Json;

namespace prinevio.Sources.Services.Allocation.Dto
{
    public class AllocationRequestDto
    {
        /// <summary>
        /// This raw code is what AllocationRequestStatusConverter and AllocationDto.HasPayment
        /// test.
        /// </summary>
        [JsonProperty("codeStatut")]
        public string AllocationRequestStatus { get; set; }

        [JsonProperty("libelleCmplStatut")]
        public string AllocationRequestContentComplementary { get; set; }
        
        /// <summary>
        /// All three dates are non-nullable, so an absent field leaves DateTime.MinValue.
        /// </summary>
        [JsonProperty("dateCreation")]
        public DateTime AllocationRequestDateCreation { get; set; }

        [JsonProperty("dateEcheancePe")]
        public DateTime AllocationRequestDateProcessingEstimation { get; set; }
        
        [JsonProperty("dateEcheancePc")]
        public DateTime AllocationRequestDateRequireDocuments { get; set; }
        
        [JsonProperty("libellestatut")]
        public string AllocationRequestLibelleStatut { get; set; }

    }
}
