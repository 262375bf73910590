/*
 * Consent-to-review status, with the request's anniversary date and the date consent was given.
 */
using System;
using Newtonsoft.Json;

namespace prinevio.Sources.Services.Allocation.Dto
{
    public class AllocationRequestReviewConsentDto
    {
        [JsonProperty("statutConsentement")]
        public string ConsentStatus { get; set; }

        /// <summary>
        /// With NullValueHandling.Ignore, a JSON null leaves these dates at DateTime.MinValue
        /// instead of failing to convert.
        /// </summary>
        [JsonProperty("dateAnniversaireDal", NullValueHandling = NullValueHandling.Ignore)]
        public DateTime AnniversaryDate { get; set; }
        
        [JsonProperty("dateSaisieConsentement", NullValueHandling = NullValueHandling.Ignore)]
        public DateTime DateOfConsent { get; set; }
    }
}
