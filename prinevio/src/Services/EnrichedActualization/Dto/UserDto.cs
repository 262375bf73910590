/*
 * User profile data: gender through JsonGenderConverter, birth date through
 * JsonDateConverterYyyyDashMmDashDd, and three bool flags.
 */
using Newtonsoft.Json;
using prinevio.Sources.Model.User.Enum;
using prinevio.Sources.Services.Converter;
using prinevio.Sources.Services.EnrichedActualization.Converters;
using System;

namespace prinevio.Sources.Services.EnrichedActualization.Dto
{
    public class UserDto
    {
        [JsonProperty("sexe")]
        [JsonConverter(typeof(JsonGenderConverter))]
        public Gender Gender
        {
            get; set;
        }

        [JsonProperty("dateDeNaissance")]
        [JsonConverter(typeof(JsonDateConverterYyyyDashMmDashDd))]
        public DateTime BirthDate
        {
            get; set;
        }

        /// <summary>
        /// None of these properties set NullValueHandling, and all are non-nullable, so each is
        /// always written. A missing key leaves a bool false and BirthDate at DateTime.MinValue.
        /// </summary>
        [JsonProperty("intermittent")]
        public bool IsEntertainmentWorker
        {
            get; set;
        }

        [JsonProperty("doitContacterSeldeTo")]
        public bool IsContactNeeded
        {
            get; set;
        }

        [JsonProperty("emailDeValide")]
        public bool IsEmailValid
        {
            get; set;
        }
    }
}
