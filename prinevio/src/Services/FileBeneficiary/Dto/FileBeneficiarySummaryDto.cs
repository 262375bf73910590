/*
 * Top-level summary response whose only content is the agent, read from the JSON key "conseiller".
 */
using Newtonsoft.Json;

namespace prinevio.Sources.Services.FileBeneficiary.Dto
{
    public class FileBeneficiarySummaryDto
    {
        [JsonProperty("conseiller", NullValueHandling = NullValueHandling.Ignore)]
        public FileBeneficiaryAgentDto Agent { get; set; }
    }
}
