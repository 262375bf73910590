/*
 * Carries the rsin and codeAssedic fields of the file beneficiary JSON response, mapped by
 * Newtonsoft attributes.
 */
using Newtonsoft.Json;

namespace prinevio.Sources.Services.FileBeneficiary.Dto
{
    public class FileBeneficiaryDto
    {
        [JsonProperty("rsin")]
        public string Rsin { get; set; }

        [JsonProperty("codeAssedic")]
        public string AssedicCode { get; set; }
    }
}
