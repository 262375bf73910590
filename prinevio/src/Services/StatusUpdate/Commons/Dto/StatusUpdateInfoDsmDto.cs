/*
 * Top-level response that nests the monthly declaration and the confirmation block alongside a
 * status, a message and an expiry date.
 */
using System;
using Newtonsoft.Json;
using NormeZo.Commons.Services.Converter;

namespace prinevio.Sources.Services.StatusUpdate.Commons.Dto
{
    public class StatusUpdateInfoDsmDto
    {
        /// <summary>
        /// Required.Always makes Newtonsoft throw a JsonSerializationException when statut is
        /// missing or null.
        /// </summary>
        [JsonProperty("statut", Required = Required.Always)]
        public int Status { get; set; }

        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("dsm")]
        public StatusUpdateMonthlyCaseDeclarationDto MonthlyCaseDeclaration { get; set; }

        /// <summary>
        /// A missing key leaves this non-nullable DateTime at DateTime.MinValue.
        /// </summary>
        [JsonProperty("dateFinDE")]
        [JsonConverter(typeof(JsonDateConverterYYYYMMDD))]
        public DateTime ExpiryDate { get; set; }

        [JsonProperty("confirmation")]
        public StatusUpdateConfirmationDto Confirmation { get; set; }
    }
}
