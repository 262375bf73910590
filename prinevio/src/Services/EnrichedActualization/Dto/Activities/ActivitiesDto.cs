/*
 * JSON shape of the activities step: the declared activities, the preloaded activities, and the
 * activity answer, which is read and written as 'OUI' or 'NON' through JsonAnswerStateConverter.
 * Null lists are left out of the output.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using prinevio.Sources.Model.StatusUpdate.Declaration;
using prinevio.Sources.Services.EnrichedActualization.Converters;

namespace prinevio.Sources.Services.EnrichedActualization.Dto.Activities
{
    public class ActivitiesDto
    {
        [JsonProperty("activites", NullValueHandling = NullValueHandling.Ignore)]
        public List<ActivityDto> Activities { get; set; }

        [JsonProperty("activitesPrechargees", NullValueHandling = NullValueHandling.Ignore)]
        public List<PreloadedActivityDto> PreloadedActivities { get; set; }

        [JsonProperty("reponseActiviteRealisee", NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(JsonAnswerStateConverter))]
        public AnswerState MyActivitiesAnswer { get; set; }
    }
}
