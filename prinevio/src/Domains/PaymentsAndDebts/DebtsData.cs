/*
 * Plain domain record for one debt, filled from its service DTO by PaymentsAndDebtsData.FromDto.
 */
using System;
namespace prinevio.Sources.Domains.PaymentsAndDebts
{
	public class DebtsData
	{
		public DateTime Date { get; set; }
		public string Reason { get; set; }
		public double InitialAmount { get; set; }
		public double ResultedAmount { get; set; }
		public string Id { get; set; }
	}
}
