/*
 * Reads the JSON string for a sub-subject's nature into a SubjectType. The two known codes map to
 * INDEMNITY and PLACEMENT, and any other code falls back to UNKNOWN. The converter only reads;
 * writing throws NotSupportedException.
 */
namespace prinevio.Sources.Services.AppointmentMaking.Converters
{
    using Newtonsoft.Json;
    using prinevio.Sources.Model.AppointmentMaking.Enum;
    using System;
    using NormeZo.Utils.Converters;

    public class JsonSubjectTypeConverter : JsonConverter
    {
        public const string INDEMNITY = "INDEMNITE";
        public const string PLACEMENT = "PLACEMENT";

        private static readonly Mapper<string, SubjectType> _mapper = new Mapper<string, SubjectType>
        {
            { INDEMNITY, SubjectType.INDEMNITY },
            { PLACEMENT, SubjectType.PLACEMENT },
        };

        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(SubjectType);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            // reader.Value is cast to string, so a non-string token such as a number throws
            // InvalidCastException.
            return _mapper.ToOrDefault((string)reader.Value, SubjectType.UNKNOWN);
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            throw new NotSupportedException();
        }
    }
}
