/*
 * Describes one agency as read from JSON. Because of Required.Always, deserialization fails when
 * "id" is absent. Every other member may be missing and then stays null, and AgenciesConverter
 * checks for null before copying. The name is read through JsonFirstCharToUpperConverter, and
 * "geoloc" through LocationConverter, which takes over building the Location object. Opening hours
 * and appointment hours share the AgencyHourDto shape.
 */
using System.Collections.Generic;
using NormeZo.Commons.Services.Converter;
using Newtonsoft.Json;
using prinevio.Sources.Services.Database.Synchronizer.Dto.Converter;

namespace prinevio.Sources.Services.Database.Synchronizer.Dto
{
    public class AgencyDto
    {
        /// <summary>
        /// Constructeur
        /// </summary>
        public AgencyDto()
        {
        }

        [JsonProperty(PropertyName = "id", Required = Required.Always)]
        public string Id
        {
            get;
            set;
        }

        [JsonProperty(PropertyName = "type")]
        public List<string> Types
        {
            get;
            set;
        }

        [JsonConverter(typeof(JsonFirstCharToUpperConverter))]
        [JsonProperty(PropertyName = "nom")]
        public string Name
        {
            get;
            set;
        }

        [JsonProperty(PropertyName = "addr")]
        public AgencyAddressDto Address
        {
            get;
            set;
        }

        [JsonProperty(PropertyName = "hr")]
        public AgencyHourDto Hours
        {
            get;
            set;
        }

        [JsonProperty(PropertyName = "hr_rdv")]
        public AgencyHourDto MeetingHours
        {
            get;
            set;
        }

        [JsonConverter(typeof(LocationConverter))]
        [JsonProperty(PropertyName = "geoloc")]
        public AgencyLocationDto Location
        {
            get;
            set;
        }
    }
}
