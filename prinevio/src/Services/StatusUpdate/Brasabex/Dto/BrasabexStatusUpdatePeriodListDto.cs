/*
 * Calendar reply holding the list of status-update periods together with a status and a message.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace prinevio.Sources.Services.StatusUpdate.Brasabex.Dto
{
    public class BrasabexStatusUpdatePeriodListDto
    {
        [JsonProperty("datesActus")]
        public List<BrasabexStatusUpdatePeriodDto> StatusUpdatePeriods { get; set; }

        [JsonProperty("statut")]
        public int Status { get; set; }

        [JsonProperty("message")]
        public string Message { get; set; }

        /// <summary>
        /// Starting with an empty list means a reply without datesActus gives an empty list rather
        /// than null.
        /// </summary>
        public BrasabexStatusUpdatePeriodListDto()
        {
            StatusUpdatePeriods = new List<BrasabexStatusUpdatePeriodDto>();
        }
    }
}
