/*
 * Converts PreloadedState to and from JSON codes in both directions. Reading goes through a static
 * table and gives UNKNOWN for any code it lacks. Writing uses a switch over the same three
 * constants, so both directions share one set of strings. A new state must be added to both the
 * table and the switch.
 */
using Newtonsoft.Json;
using prinevio.Sources.Model.EnrichedActualization.Preloaded;
using NormeZo.Utils.Converters;

namespace prinevio.Sources.Services.EnrichedActualization.Converters
{
    public class JsonPreloadedStateConverter : JsonConverter
    {
        private const string COMPLETE_KEY = "COMPLET";
        private const string MISSING_MANDATORY_FIELDS_KEY = "CHAMPS_OBLIGATOIRES_MANQUANTS";
        private const string MISSING_OPTIONNAL_FIELDS_KEY = "CHAMPS_FACULTATIFS_MANQUANTS";

        private static readonly Mapper<string, PreloadedState> _mapper = new Mapper<string, PreloadedState>
        {
            { COMPLETE_KEY, PreloadedState.COMPLETE },
            { MISSING_MANDATORY_FIELDS_KEY, PreloadedState.MISSING_MANDATORY_FIELDS },
            { MISSING_OPTIONNAL_FIELDS_KEY, PreloadedState.MISSING_OPTIONNAL_FIELDS }
        };

        public override bool CanConvert(System.Type objectType)
        {
            return objectType == typeof(PreloadedState);
        }

        public override object ReadJson(JsonReader reader, System.Type objectType, object existingValue, JsonSerializer serializer)
        {
            return _mapper.ToOrDefault((string) reader.Value, PreloadedState.UNKNOWN);
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            if (value is PreloadedState)
            {
                var enumValue = (PreloadedState) value;
                // Stays null for UNKNOWN and for any state the switch does not list, so those are
                // written as JSON null.
                string serializedEnumValue = null;

                switch (enumValue)
                {
                    case PreloadedState.COMPLETE:
                        serializedEnumValue = COMPLETE_KEY;
                        break;

                    case PreloadedState.MISSING_MANDATORY_FIELDS:
                        serializedEnumValue = MISSING_MANDATORY_FIELDS_KEY;
                        break;

                    case PreloadedState.MISSING_OPTIONNAL_FIELDS:
                        serializedEnumValue = MISSING_OPTIONNAL_FIELDS_KEY;
                        break;
                }

                serializer.Serialize(writer, serializedEnumValue);
                return;
            }

            // Values that are not PreloadedState pass through to the serializer unchanged.
            serializer.Serialize(writer, value);
        }
    }
}
