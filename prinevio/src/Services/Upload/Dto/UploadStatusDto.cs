/*
 * Current status of an upload, with its code and label, a date and an optional rejection reason.
 */
using System;
using Newtonsoft.Json;
using NormeZo.Commons.Services.Converter;

namespace prinevio.Sources.Services.Upload.Dto
{
    public class UploadStatusDto : UploadNomenclatureDto
    {
        /// <summary>
        /// Parsed by the same converter as the summary's read date, which differs from the
        /// converter used for the summary's sent date.
        /// </summary>
        [JsonProperty(PropertyName = "date")]
        [JsonConverter(typeof(JsonDateConverterYYYYMMDD))]
        public DateTime Date { get; set; }

        [JsonProperty(PropertyName = "motifRejet")]
        public UploadRejectionReasonDto RejectionReason { get; set; }
    }
}
