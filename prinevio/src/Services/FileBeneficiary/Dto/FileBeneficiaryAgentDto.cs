/*
 * Newtonsoft.Json shapes for the agent block of a beneficiary-file response, mapping French JSON
 * keys to English properties and nesting the civility as its own object with a code and two
 * labels. Every property ignores nulls: a JSON null leaves the property unset when reading, and a
 * null property is omitted when writing.
 */
using Newtonsoft.Json;

namespace prinevio.Sources.Services.FileBeneficiary.Dto
{
    public class FileBeneficiaryAgentDto
    {
        [JsonProperty("id", NullValueHandling = NullValueHandling.Ignore)]
        public string Id { get; set; }

        [JsonProperty("consentementMail", NullValueHandling = NullValueHandling.Ignore)]
        public string EmailConsent { get; set; }

        [JsonProperty("civilite", NullValueHandling = NullValueHandling.Ignore)]
        public FileBeneficiaryAgentCivilityDto Civility { get; set; }

        [JsonProperty("nom", NullValueHandling = NullValueHandling.Ignore)]
        public string LastName { get; set; }

        [JsonProperty("prenom", NullValueHandling = NullValueHandling.Ignore)]
        public string FirstName { get; set; }

        [JsonProperty("mail", NullValueHandling = NullValueHandling.Ignore)]
        public string Email { get; set; }
    }

    /// <summary>
    /// Matches AgentCivility in the domain model field for field.
    /// </summary>
    public class FileBeneficiaryAgentCivilityDto
    {
        [JsonProperty("code", NullValueHandling = NullValueHandling.Ignore)]
        public string Code { get; set; }

        [JsonProperty("libelleCourt", NullValueHandling = NullValueHandling.Ignore)]
        public string ShortLabel { get; set; }

        [JsonProperty("libelleLong", NullValueHandling = NullValueHandling.Ignore)]
        public string Label { get; set; }
    }
}
