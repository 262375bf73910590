/*
 * JSON shape of one payment from the beneficiary-file service. PaymentsAndDebtsData.FromDto copies
 * each of its seven fields into PaymentsData.
 */
using System;
using Newtonsoft.Json;

namespace prinevio.Sources.Services.FileBeneficiary.Dto
{
	public class FileBeneficiaryPaymentsDto
	{
		/// <summary>
		/// A JSON null for any field here is skipped, so the property keeps its default. That
		/// default is DateTime.MinValue or 0, and FromDto copies it unchanged.
		/// </summary>
		[JsonProperty("date", NullValueHandling = NullValueHandling.Ignore)]
		public DateTime Date { get; set; }

		[JsonProperty("montantPaiement", NullValueHandling = NullValueHandling.Ignore)]
		public double PaymentAmount { get; set; }

		[JsonProperty("montantAllocations", NullValueHandling = NullValueHandling.Ignore)]
		public double AllocationsAmount { get; set; }

		[JsonProperty("montantAides", NullValueHandling = NullValueHandling.Ignore)]
		public double HelpAmount { get; set; }

		[JsonProperty("montantAutresPaiements", NullValueHandling = NullValueHandling.Ignore)]
		public double OtherPaymentsAmount { get; set; }

		[JsonProperty("montantRetenues", NullValueHandling = NullValueHandling.Ignore)]
		public double RetainAmount { get; set; }

		[JsonProperty("montantTropPercu", NullValueHandling = NullValueHandling.Ignore)]
		public double DebtAmount { get; set; }
	}
}
