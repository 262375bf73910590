/*
 * Holds the civil state returned by the web service; the JsonProperty attributes map the service's
 * French field names onto these English property names.
 */
using System;
using Newtonsoft.Json;

namespace prinevio.Sources.Services.CivilState.Dto
{
    public class CivilStateDto
    {
        [JsonProperty("codeCivilite")]
        public string CivilityCode { get; set; }
        [JsonProperty("libelleCivilite")]
        public string CivilityLabel { get; set; }
        [JsonProperty("nomPatronymique")]
        public string PatronymicName { get; set; }
        [JsonProperty("prenom")]
        public string FirstName { get; set; }
        /// <summary>
        /// Non-nullable, so a response that lacks this field leaves it at default(DateTime).
        /// </summary>
        [JsonProperty("dateDeNaissance")]
        public DateTime Birthdate { get; set; }
    }
}
