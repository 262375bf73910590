/*
 * Root object for deserializing a JSON payload whose "agences" array becomes the List<AgencyDto>
 * that AgenciesConverter's methods take.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace prinevio.Sources.Services.Database.Synchronizer.Dto
{
    public class AgenciesListDto
    {
        /// <summary>
        /// Constructeur
        /// </summary>
        public AgenciesListDto()
        {
        }

        [JsonProperty(PropertyName = "agences")]
        public List<AgencyDto> Agencies
        {
            get;
            set;
        }
    }
}
