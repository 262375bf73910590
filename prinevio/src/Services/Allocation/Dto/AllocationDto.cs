/*
 * Top-level allocation payload that links a request identifier to the request itself and to its
 * decision, either of which may be absent.
 */
using Newtonsoft.Json;

namespace prinevio.Sources.Services.Allocation.Dto
{
    public class AllocationDto
    {
        [JsonProperty("idDal")]
        public string Identifiant { get; set; }

        [JsonProperty("dal")]
        public AllocationRequestDto AllocationRequest { get; set; }

        [JsonProperty("decision")]
        public AllocationDecisionDto AllocationDecision { get; set; }
        
        /// <summary>
        /// Equals here is an exact, case-sensitive match with no trimming. A status of "TRAI" or
        /// "PROV" gives true, while "trai", " TRAI" or a null request gives false.
        /// </summary>
        public bool HasPayment => AllocationRequest != null
                                  && AllocationRequest.AllocationRequestStatus != null
                                  && (AllocationRequest.AllocationRequestStatus.Equals("TRAI")
                                      || AllocationRequest.AllocationRequestStatus.Equals("PROV"));
    }
}
