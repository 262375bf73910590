/*
 * JSON shapes for one page of the mail list: a "ressources" array of mail summaries and a "liens"
 * object whose "suivant" entry links to the next page. Each summary carries identifiers, model and
 * channel codes with their labels, a size, and four dates parsed by JsonDateConverterYYYYMMDD.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using NormeZo.Commons.Services.Converter;

namespace prinevio.Sources.Services.Mail.Dto
{
    public class MailSummaryListDto
    {
        [JsonProperty("ressources")]
        public IList<MailSummaryDto> Mails { get; set; }

        [JsonProperty("liens")]
        public MailPageLinkDto Links { get; set; }
    }

    public class MailSummaryDto
    {
        [JsonProperty("idDn")]
        public string IdDocument { get; set; }

        [JsonProperty("cmod")]
        public string ModelCode { get; set; }

        [JsonProperty("lmod")]
        public string ModelLabel { get; set; }

        [JsonProperty("taille")]
        public long Size { get; set; }

        [JsonProperty("codeCanalDiffusion")]
        public string DiffusionChannelCode { get; set; }

        [JsonProperty("lCanalDiffusion")]
        public string DiffusionChannelLabel { get; set; }

        /// <summary>
        /// The dates are non-nullable, so a date missing from the JSON leaves the default DateTime
        /// value rather than null.
        /// </summary>
        [JsonProperty("dateEnvoi")]
        [JsonConverter(typeof(JsonDateConverterYYYYMMDD))]
        public DateTime SentDate { get; set; }

        [JsonProperty("dateDiffusion")]
        [JsonConverter(typeof(JsonDateConverterYYYYMMDD))]
        public DateTime DiffusionDate { get; set; }

        [JsonProperty("dateArchivage")]
        [JsonConverter(typeof(JsonDateConverterYYYYMMDD))]
        public DateTime ArchiveDate { get; set; }

        [JsonProperty("dateLu")]
        [JsonConverter(typeof(JsonDateConverterYYYYMMDD))]
        public DateTime ReadDate { get; set; }
    }

    public class MailPageLinkDto
    {
        /// <summary>
        /// DefaultMailService treats a null or empty value as the last page.
        /// </summary>
        [JsonProperty("suivant")]
        public string Next { get; set; }
    }
}
