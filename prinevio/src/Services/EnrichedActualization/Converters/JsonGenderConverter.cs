/*
 * Reads Gender from the codes 'M' and 'F'; any other code gives UNKNOWN. The converter is
 * read-only: writing a Gender through it throws NotSupportedException, so it must not be attached
 * to a property that gets serialized.
 */
using Newtonsoft.Json;
using prinevio.Sources.Model.User.Enum;
using NormeZo.Utils.Converters;

namespace prinevio.Sources.Services.EnrichedActualization.Converters
{
    public class JsonGenderConverter : JsonConverter
    {
        private static readonly Mapper<string, Gender> _mapper = new Mapper<string, Gender>
        {
            { "M", Gender.MALE },
            { "F", Gender.FEMALE }
        };

        public override bool CanConvert(System.Type objectType)
        {
            return objectType == typeof(Gender);
        }

        public override object ReadJson(JsonReader reader, System.Type objectType, object existingValue, JsonSerializer serializer)
        {
            return _mapper.ToOrDefault((string) reader.Value, Gender.UNKNOWN);
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            throw new System.NotSupportedException();
        }
    }
}
