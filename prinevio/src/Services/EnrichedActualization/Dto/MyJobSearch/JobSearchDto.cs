/*
 * Top of the job-search payload. It holds the categorised actions under "demarche" and the extra
 * answers under "autresInformations", each omitted when null.
 */
using Newtonsoft.Json;

namespace prinevio.Sources.Services.EnrichedActualization.Dto.MyJobSearch
{
    public class JobSearchDto
    {
        [JsonProperty("demarche", NullValueHandling = NullValueHandling.Ignore)]
        public JobSearchActionsDto JobSearchActions
        {
            get; set;
        }

        [JsonProperty("autresInformations", NullValueHandling = NullValueHandling.Ignore)]
        public OtherActionsDto OtherActions
        {
            get; set;
        }
    }
}
