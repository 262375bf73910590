/*
 * Describes the confirmation block carried by both StatusUpdateInfoDsmDto and
 * StatusUpdateSaveEvtResponseDto, mapping the service's JSON keys to property names. Most members
 * stay raw strings or string lists. Only the two codeJustif lists are converted, through
 * JsonAttachmentListConverter, into StatusUpdateAttachmentDto objects.
 */
using System.Collections.Generic;
using NormeZo.Commons.Services.Converter;
using Newtonsoft.Json;
using prinevio.Sources.Services.StatusUpdate.Commons.Converter;

namespace prinevio.Sources.Services.StatusUpdate.Commons.Dto
{
    public class StatusUpdateConfirmationDto
    {
        [JsonProperty("dateDeclaration")]
        public string DeclarationDate { get; set; }

        [JsonProperty("prochDeclaration")]
        public string NextDeclarationDate { get; set; }

        [JsonProperty("infoDeclaration")]
        public List<string> Events { get; set; }

        [JsonProperty("infoInscription")]
        public string InscriptionInfo { get; set; }

        [JsonProperty("infoPaiement")]
        public string PaymentInfo { get; set; }

        /// <summary>
        /// The keys ending in 1 and those ending in 2 form two parallel groups with identical
        /// shapes: supports, addresses and attachment codes.
        /// </summary>
        [JsonProperty("justif1")]
        public List<string> JustificatorySupports1 { get; set; }

        [JsonProperty("adresse1")]
        public List<string> JustificatoryAddress1 { get; set; }

        /// <summary>
        /// The JSON holds strings here while the property is a DTO list; the converter bridges the
        /// two. An array with no valid three-part entries leaves this property null.
        /// </summary>
        [JsonProperty("codeJustif1")]
        [JsonConverter(typeof(JsonAttachmentListConverter))]
        public List<StatusUpdateAttachmentDto> JustificatoryCodes1 { get; set; }

        [JsonProperty("justif2")]
        public List<string> JustificatorySupports2 { get; set; }

        [JsonProperty("adresse2")]
        public List<string> JustificatoryAddress2 { get; set; }

        [JsonProperty("codeJustif2")]
        [JsonConverter(typeof(JsonAttachmentListConverter))]
        public List<StatusUpdateAttachmentDto> JustificatoryCodes2 { get; set; }

        [JsonProperty("infoJustif")]
        public string JustificatoryInfo { get; set; }

        [JsonProperty("infoJustifCmpl")]
        public string JustificatoryComplementaryInfo { get; set; }

        [JsonProperty("infoJustifTravailIs")]
        public List<string> JustificatoryComplementaryInfoIS { get; set; }
    }
}
