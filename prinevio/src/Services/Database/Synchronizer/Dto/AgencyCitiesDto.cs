/*
 * Binds one coverage entry: an agency id plus a map from each postcode to the city names it
 * covers. AgenciesConverter turns these into deduplicated postcode, city and link rows.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace prinevio.Sources.Services.Database.Synchronizer.Dto
{
    public class AgencyCitiesDto
    {
        /// <summary>
        /// Constructeur
        /// </summary>
        public AgencyCitiesDto()
        {
        }

        [JsonProperty(PropertyName = "agence")]
        public string AgencyId
        {
            get;
            set;
        }

        [JsonProperty(PropertyName = "cp")]
        public Dictionary<string, List<string>> PostCode
        {
            get;
            set;
        }
    }
}
