/*
 * Maps one debt entry of the payments-and-debts JSON to typed properties, each named by its French
 * JSON key.
 */
using Newtonsoft.Json;
using System;

namespace prinevio.Sources.Services.PaymentsAndDebts.Dto
{
    public class DebtsDto
    {
        /// <summary>
        /// With NullValueHandling.Ignore, a null JSON value leaves the property at its default, so
        /// a null date stays DateTime.MinValue and an amount stays 0.
        /// </summary>
        [JsonProperty("date", NullValueHandling = NullValueHandling.Ignore)]
        public DateTime Date { get; set; }
        [JsonProperty("motif", NullValueHandling = NullValueHandling.Ignore)]
        public string Reason { get; set; }
        [JsonProperty("montantInitial", NullValueHandling = NullValueHandling.Ignore)]
        public double InitialAmount { get; set; }
        [JsonProperty("montantSolde", NullValueHandling = NullValueHandling.Ignore)]
        public double ResultedAmount { get; set; }
        [JsonProperty("numero", NullValueHandling = NullValueHandling.Ignore)]
        public string Id { get; set; }
    }
}
