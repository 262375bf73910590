/*
 * Response to setting the consent origin; a null date is skipped and leaves DateTime.MinValue.
 */
using System;
using Newtonsoft.Json;

namespace prinevio.Sources.Services.Allocation.Dto
{
    public class AllocationRequestSetConsentOriginDto
    {
        [JsonProperty("dateSaisieConsentement", NullValueHandling = NullValueHandling.Ignore)]
        public DateTime DateOfConsent { get; set; }

    }
}
