/*
 * Registration state, read and written through JsonRegistrationStateConverter, together with a
 * suspension date.
 */
using Newtonsoft.Json;
using prinevio.Sources.Model.EnrichedActualization.Confirmation;
using prinevio.Sources.Services.EnrichedActualization.Converters;
using System;

namespace prinevio.Sources.Services.EnrichedActualization.Dto
{
    public class RegistrationDto
    {
        [JsonProperty("etat")]
        [JsonConverter(typeof(JsonRegistrationStateConverter))]
        public RegistrationState State
        {
            get; set;
        }

        /// <summary>
        /// Unlike the other dates here, no date converter is attached, so the serializer's own date
        /// handling applies. Being non-nullable, the value is always written, as DateTime.MinValue
        /// when unset.
        /// </summary>
        [JsonProperty("dateSuspension", NullValueHandling = NullValueHandling.Ignore)]
        public DateTime SuspensionDate
        {
            get; set;
        }
    }
}
