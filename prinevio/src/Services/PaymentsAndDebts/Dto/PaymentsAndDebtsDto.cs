/*
 * Top-level response holding the payments list and the debts list; a missing key leaves that list
 * null.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace prinevio.Sources.Services.PaymentsAndDebts.Dto
{
    public class PaymentsAndDebtsDto
    {
        [JsonProperty("paiements")]
        public List<PaymentsDto> Payments { get; set; }
        [JsonProperty("creances")]
        public List<DebtsDto> Debts { get; set; }
    }
}
