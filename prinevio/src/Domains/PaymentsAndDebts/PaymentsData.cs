/*
 * Domain record for one payment line, built and ordered by PaymentsAndDebtsData.FromDto.
 */
using System;
namespace prinevio.Sources.Domains.PaymentsAndDebts
{
	public class PaymentsData
	{
		public DateTime Date { get; set; }
		public double PaymentAmount { get; set; }
		public double AllocationsAmount { get; set; }
		public double HelpAmount { get; set; }
		public double OtherPaymentsAmount { get; set; }
		public double RetainAmount { get; set; }
		public double DebtAmount { get; set; }
		/// <summary>
		/// Set to true, in the code shown, only by FromDto, on the oldest payment after sorting.
		/// </summary>
		public bool IsLastItem { get; set; } = false;
		public bool IsFirstItemSection { get; set; } = false;
	}
}
