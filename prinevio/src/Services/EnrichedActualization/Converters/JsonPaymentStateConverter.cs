/*
 * Reads PaymentState from its JSON code through a static table shared by all instances. Writing
 * throws NotSupportedException, so the converter serves deserialization only.
 */
using Newtonsoft.Json;
using prinevio.Sources.Model.EnrichedActualization.Confirmation;
using NormeZo.Utils.Converters;

namespace prinevio.Sources.Services.EnrichedActualization.Converters
{
    public class JsonPaymentStateConverter : JsonConverter
    {
        private static readonly Mapper<string, PaymentState> _mapper = new Mapper<string, PaymentState>
        {
            { "NON_MODIFIE", PaymentState.NOT_MODIFIED },
            { "BLOQUE", PaymentState.BLOCKED },
            { "PROVISOIRE", PaymentState.TEMPORARY }
        };

        public override bool CanConvert(System.Type objectType)
        {
            return objectType == typeof(PaymentState);
        }

        public override object ReadJson(JsonReader reader, System.Type objectType, object existingValue, JsonSerializer serializer)
        {
            // An unlisted code falls back to NOT_MODIFIED rather than to an unknown value, so an
            // unexpected code reads as an unchanged payment.
            return _mapper.ToOrDefault((string) reader.Value, PaymentState.NOT_MODIFIED);
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            throw new System.NotSupportedException();
        }
    }
}
