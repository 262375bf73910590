/*
 * Root JSON object holding the payment and debt arrays; an absent key leaves its list null.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace prinevio.Sources.Services.FileBeneficiary.Dto
{
	public class FileBeneficiaryPaymentsAndDebtsDto
	{
		[JsonProperty("paiements")]
		public List<FileBeneficiaryPaymentsDto> Payments { get; set; }

		[JsonProperty("creances")]
		public List<FileBeneficiaryDebtsDto> Debts { get; set; }
	}
}
