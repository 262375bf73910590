/*
 * Reads and writes AnswerState as the strings 'OUI' and 'NON'. On reading, anything else,
 * including a null value, becomes NOT_ANSWERED. On writing, NOT_ANSWERED becomes JSON null, so all
 * three states survive a write followed by a read.
 */
using Newtonsoft.Json;
using prinevio.Sources.Model.StatusUpdate.Declaration;

namespace prinevio.Sources.Services.EnrichedActualization.Converters
{
    public class JsonAnswerStateConverter : JsonConverter
    {
        private const string YES = "OUI";
        private const string NO = "NON";

        public override bool CanConvert(System.Type objectType)
        {
            return objectType == typeof(AnswerState);
        }

        public override object ReadJson(JsonReader reader, System.Type objectType, object existingValue, JsonSerializer serializer)
        {
            if ((string) reader.Value == YES)
            {
                return AnswerState.YES;
            }

            if ((string) reader.Value == NO)
            {
                return AnswerState.NO;
            }

            return AnswerState.NOT_ANSWERED;
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            if (value is AnswerState)
            {
                var enumValue = (AnswerState) value;

                // Stays null for NOT_ANSWERED and any other value, which is then written as JSON
                // null.
                string serializedEnumValue = null;

                if (enumValue == AnswerState.YES)
                {
                    serializedEnumValue = YES;
                }
                else if (enumValue == AnswerState.NO)
                {
                    serializedEnumValue = NO;
                }

                serializer.Serialize(writer, serializedEnumValue);
                return;
            }

            // Values that are not AnswerState are passed to the serializer unchanged.
            serializer.Serialize(writer, value);
        }
    }
}
