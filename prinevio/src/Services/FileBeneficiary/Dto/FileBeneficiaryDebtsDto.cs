/*
 * JSON shape of one debt from the beneficiary-file service, mapped onto DebtsData by
 * PaymentsAndDebtsData.FromDto.
 */
using System;
using Newtonsoft.Json;

namespace prinevio.Sources.Services.FileBeneficiary.Dto
{
	public class FileBeneficiaryDebtsDto
	{
		/// <summary>
		/// With NullValueHandling.Ignore, a JSON null leaves each property at its default: MinValue
		/// for dates, 0 for amounts and null for strings.
		/// </summary>
		[JsonProperty("date", NullValueHandling = NullValueHandling.Ignore)]
		public DateTime Date { get; set; }

		[JsonProperty("motif", NullValueHandling = NullValueHandling.Ignore)]
		public string Reason { get; set; }

		[JsonProperty("montantInitial", NullValueHandling = NullValueHandling.Ignore)]
		public double InitialAmount { get; set; }

		[JsonProperty("montantSolde", NullValueHandling = NullValueHandling.Ignore)]
		public double ResultedAmount { get; set; }

		[JsonProperty("numero", NullValueHandling = NullValueHandling.Ignore)]
		public string Id { get; set; }
	}
}
