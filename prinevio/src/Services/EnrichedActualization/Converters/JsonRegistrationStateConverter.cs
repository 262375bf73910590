/*
 * Reads RegistrationState from 'MAINTENUE' and 'SUSPENDUE'. Any other code counts as MAINTAINED,
 * so only an exact 'SUSPENDUE' reads as suspended. Writing throws NotSupportedException, which
 * makes the converter read-only.
 */
using Newtonsoft.Json;
using prinevio.Sources.Model.EnrichedActualization.Confirmation;
using NormeZo.Utils.Converters;

namespace prinevio.Sources.Services.EnrichedActualization.Converters
{
    public class JsonRegistrationStateConverter : JsonConverter
    {
        private static readonly Mapper<string, RegistrationState> _mapper = new Mapper<string, RegistrationState>
        {
            { "MAINTENUE", RegistrationState.MAINTAINED },
            { "SUSPENDUE", RegistrationState.SUSPENDED }
        };

        public override bool CanConvert(System.Type objectType)
        {
            return objectType == typeof(RegistrationState);
        }

        public override object ReadJson(JsonReader reader, System.Type objectType, object existingValue, JsonSerializer serializer)
        {
            return _mapper.ToOrDefault((string) reader.Value, RegistrationState.MAINTAINED);
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            throw new System.NotSupportedException();
        }
    }
}
