/*
 * Converts EnrichedActualizationStepDto values to and from their JSON step names through a two-way
 * table that each instance builds in its constructor. Reading looks the string up on the string
 * side and falls back to MY_ACTIVITIES. Writing looks the step up and falls back to an empty
 * string.
 */
using Newtonsoft.Json;
using prinevio.Sources.Services.EnrichedActualization.Dto;
using NormeZo.Utils.Converters;

namespace prinevio.Sources.Services.EnrichedActualization.Converters
{
    public class JsonDacStepConverter : JsonConverter
    {
        private readonly TwoWayMapper<EnrichedActualizationStepDto, string> _stepsMapper;

        public override bool CanConvert(System.Type objectType)
        {
            return objectType == typeof(EnrichedActualizationStepDto);
        }

        public override object ReadJson(JsonReader reader, System.Type objectType, object existingValue, JsonSerializer serializer)
        {
            // Unknown text such as 'XYZ' still yields MY_ACTIVITIES, so a bad step name reads as
            // that step instead of failing.
            return _stepsMapper.FromOrDefault((string) reader.Value, EnrichedActualizationStepDto.MY_ACTIVITIES);
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            if (value is EnrichedActualizationStepDto)
            {
                EnrichedActualizationStepDto step = (EnrichedActualizationStepDto) value;
                // A step without a table entry is written as an empty string, which reads back as
                // MY_ACTIVITIES.
                value = _stepsMapper.ToOrDefault(step, string.Empty);
            }

            serializer.Serialize(writer, value);
        }

        public JsonDacStepConverter()
        {
            // The table is filled completely before it is stored in the readonly field, so the
            // converter is ready as soon as it is constructed.
            var mapper = new TwoWayMapper<EnrichedActualizationStepDto, string>();

            mapper.Add(EnrichedActualizationStepDto.MY_ACTIVITIES, "ACTIVITES");
            mapper.Add(EnrichedActualizationStepDto.JOB_SEARCH, "DEMARCHES");
            mapper.Add(EnrichedActualizationStepDto.OTHER_ACTIONS, "AUTRES_INFORMATIONS");
            mapper.Add(EnrichedActualizationStepDto.SPECIAL_SITUATIONS, "SITUATIONS_PARTICULIERES");
            mapper.Add(EnrichedActualizationStepDto.MAINTAIN_REGISTRATION, "VALIDATION");

            _stepsMapper = mapper;
        }
    }
}
