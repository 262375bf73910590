/*
 * Wraps the list of status update periods together with the response status and message.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace prinevio.Sources.Services.StatusUpdate.Dto
{
	public class StatusUpdatePeriodListDto
	{
		public StatusUpdatePeriodListDto()
		{
			// Starting with an empty list means a response without "datesActus" does not leave the
			// list null.
			StatusUpdatePeriods = new List<StatusUpdatePeriodDto>();
		}

		[JsonProperty("datesActus")]
		public List<StatusUpdatePeriodDto> StatusUpdatePeriods
		{
			get;
			set;
		}

		[JsonProperty("statut")]
		public int Status
		{
			get;
			set;
		}

		[JsonProperty("message")]
		public string Message
		{
			get;
			set;
		}
	}
}
