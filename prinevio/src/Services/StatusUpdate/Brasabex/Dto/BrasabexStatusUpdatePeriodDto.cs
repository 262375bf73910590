/*
 * One entry of the status-update calendar returned by GetAllPeriods: start, end and payment dates,
 * each read through the same converter type.
 */
using Newtonsoft.Json;
using System;
using NormeZo.Commons.Services.Converter;

namespace prinevio.Sources.Services.StatusUpdate.Brasabex.Dto
{
    public class BrasabexStatusUpdatePeriodDto
    {
        [JsonProperty("debut")]
        [JsonConverter(typeof(JsonDateConverterDDMMYYYY))]
        public DateTime StartDate { get; set; }

        [JsonProperty("fin")]
        [JsonConverter(typeof(JsonDateConverterDDMMYYYY))]
        public DateTime EndDate { get; set; }

        [JsonProperty("paiement")]
        [JsonConverter(typeof(JsonDateConverterDDMMYYYY))]
        public DateTime PaymentDate { get; set; }
    }
}
