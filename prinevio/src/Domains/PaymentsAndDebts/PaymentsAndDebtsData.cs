/*
 * Converts the beneficiary-file service DTO into domain payment and debt lists. FromDto reads the
 * DTO without keeping it. It copies each entry field by field and sorts both lists newest first.
 * It then flags the final payment in that order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using prinevio.Sources.Services.FileBeneficiary.Dto;

namespace prinevio.Sources.Domains.PaymentsAndDebts
{
	public class PaymentsAndDebtsData
	{
		/// <summary>
		/// Left null, not empty, when the DTO list is null or empty, so callers must null-check
		/// Payments and Debts.
		/// </summary>
		public List<PaymentsData> Payments { get; set; }
		public List<DebtsData> Debts { get; set; }

		public static PaymentsAndDebtsData FromDto(FileBeneficiaryPaymentsAndDebtsDto dto)
		{
			if (dto == null)
			{
				throw new InvalidOperationException("dto cannot be null");
			}

			var result = new PaymentsAndDebtsData();

			if (dto.Payments != null && dto.Payments.Count > 0)
			{
				result.Payments = new List<PaymentsData>();

				// Fields are copied one by one, so a field added to both types is lost until it is
				// mapped here. After the loop, the later date sorts first and the last element,
				// the oldest payment, gets IsLastItem. LastOrDefault cannot return null because
				// the list has at least one item.
				foreach (var toConvert in dto.Payments)
				{
					result.Payments.Add(new PaymentsData
					{
						AllocationsAmount = toConvert.AllocationsAmount,
						Date = toConvert.Date,
						DebtAmount = toConvert.DebtAmount,
						HelpAmount = toConvert.HelpAmount,
						OtherPaymentsAmount = toConvert.OtherPaymentsAmount,
						PaymentAmount = toConvert.PaymentAmount,
						RetainAmount = toConvert.RetainAmount,
					});
				}

				// Sorting descending
				result.Payments.Sort((p1, p2) => { return DateTime.Compare(p2.Date, p1.Date); });

				// Last payment must be tagged last
				result.Payments.LastOrDefault().IsLastItem = true;
			}

			if (dto.Debts != null && dto.Debts.Count > 0)
			{
				result.Debts = new List<DebtsData>();

				foreach (var toConvert in dto.Debts)
				{
					result.Debts.Add(new DebtsData
					{
						Date = toConvert.Date,
						Id = toConvert.Id,
						InitialAmount = toConvert.InitialAmount,
						ResultedAmount = toConvert.ResultedAmount,
						Reason = toConvert.Reason
					});
				}

				// Sorting descending
				result.Debts.Sort((p1, p2) => { return DateTime.Compare(p2.Date, p1.Date); });
			}

			return result;
		}
	}
}
