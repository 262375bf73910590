/*
 * Root object for deserializing a JSON payload whose "agences_communes" array becomes a list of
 * AgencyCitiesDto entries.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace prinevio.Sources.Services.Database.Synchronizer.Dto
{
    public class AgenciesCitiesListDto
    {
        /// <summary>
        /// Constructeur
        /// </summary>
        public AgenciesCitiesListDto()
        {
        }

        [JsonProperty(PropertyName = "agences_communes")]
        public List<AgencyCitiesDto> AgenciesCities
        {
            get;
            set;
        }
    }
}
