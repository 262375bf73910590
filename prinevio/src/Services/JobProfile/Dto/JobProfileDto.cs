/*
 * Shapes the JSON of the job profile response for Newtonsoft deserialization: a display flag plus
 * a list of titled sections, each holding a list of string labels.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace prinevio.Sources.Services.JobProfile.Dto
{
    public class JobProfileDto
    {
        /// <summary>
        /// With Ignore, a JSON null for this key is skipped, so the non-nullable bool keeps its
        /// default of false.
        /// </summary>
        [JsonProperty("isMetiersRecherchesAffichable", NullValueHandling = NullValueHandling.Ignore)]
        public bool IsJobProfileActive { get; set; }

        [JsonProperty("typologiesMetiersRecherches")]
        public List<JobProfileSectionDto> JobProfileSections { get; set; }
    }

    public class JobProfileSectionDto
    {
        [JsonProperty("titre")]
        public string Title {get;set;}

        [JsonProperty("libelles")]
        public List<string> Labels {get;set;}
    }
}
