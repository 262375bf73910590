/*
 * Maps one payment entry of the JSON response: its date, the amounts broken down by kind, the
 * withholding tax amount and rate, and boolean flags describing the kind of rate.
 */
using Newtonsoft.Json;
using System;

namespace prinevio.Sources.Services.PaymentsAndDebts.Dto
{
    public class PaymentsDto
    {
        /// <summary>
        /// Every field ignores null JSON values, so an absent or null amount reads 0 and a missing
        /// date reads DateTime.MinValue.
        /// </summary>
        [JsonProperty("date", NullValueHandling = NullValueHandling.Ignore)]
        public DateTime Date { get; set; }
        [JsonProperty("montantPaiement", NullValueHandling = NullValueHandling.Ignore)]
        public double PaymentAmount { get; set; }
        [JsonProperty("montantAllocations", NullValueHandling = NullValueHandling.Ignore)]
        public double AllocationsAmount { get; set; }
        [JsonProperty("montantAides", NullValueHandling = NullValueHandling.Ignore)]
        public double HelpAmount { get; set; }
        [JsonProperty("montantAutresPaiements", NullValueHandling = NullValueHandling.Ignore)]
        public double OtherPaymentsAmount { get; set; }
        [JsonProperty("montantRetenues", NullValueHandling = NullValueHandling.Ignore)]
        public double RetainAmount { get; set; }
        [JsonProperty("montantTropPercu", NullValueHandling = NullValueHandling.Ignore)]
        public double DebtAmount { get; set; }
        [JsonProperty("montantPrelevementALaSource", NullValueHandling = NullValueHandling.Ignore)]
        public double WithholdingTaxAmount { get; set; }
        /// <summary>
        /// Nullable, so an absent or null rate stays null and can be told apart from a real rate of
        /// 0, unlike the amounts above.
        /// </summary>
        [JsonProperty("tauxPrelevementALaSource", NullValueHandling = NullValueHandling.Ignore)]
        public double? WithholdingTaxRateAmount { get; set; }
        /// <summary>
        /// The five rate-type flags are separate booleans that the class does not keep exclusive;
        /// each one missing from the JSON reads false, so none of them may be set.
        /// </summary>
        [JsonProperty("typeTauxPerso", NullValueHandling = NullValueHandling.Ignore)]
        public bool IsRatePersonalized { get; set; }
        [JsonProperty("typeTauxNonPerso", NullValueHandling = NullValueHandling.Ignore)]
        public bool IsRateDepersonalized { get; set; }
        [JsonProperty("typeTauxForfaitaire", NullValueHandling = NullValueHandling.Ignore)]
        public bool IsRateFlat { get; set; }
        [JsonProperty("typeTauxMultiple", NullValueHandling = NullValueHandling.Ignore)]
        public bool IsRateMultiple { get; set; }
        [JsonProperty("typeTauxNonConcerne", NullValueHandling = NullValueHandling.Ignore)]
        public bool IsNotSubjectToWithholdingTax { get; set; }
    }
}
