/*
 * Payment state, read and written through JsonPaymentStateConverter. No NullValueHandling is set,
 * so the serializer's settings apply.
 */
using Newtonsoft.Json;
using prinevio.Sources.Model.EnrichedActualization.Confirmation;
using prinevio.Sources.Services.EnrichedActualization.Converters;

namespace prinevio.Sources.Services.EnrichedActualization.Dto
{
    public class PaymentDto
    {
        [JsonProperty("etat")]
        [JsonConverter(typeof(JsonPaymentStateConverter))]
        public PaymentState State
        {
            get; set;
        }
    }
}
