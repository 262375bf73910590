/*
 * Holds pagination metadata, and Newtonsoft's JsonProperty attributes bind each differently named
 * JSON key to its property.
 */
using Newtonsoft.Json;

namespace prinevio.Sources.Services.Mail.Dto
{
	public class MailPageDto {

		[JsonProperty("nbElements")]
		public int Count { get; set; }

		[JsonProperty("index")]
		public int Index { get; set; }

		[JsonProperty("paginationMax")]
		public int MaxCount { get; set; }

		[JsonProperty("paginationMaxAtteinte")]
		public bool MaxCountReached { get; set; }
	}

}
