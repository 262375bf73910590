/*
 * Groups payment data under a key made of the date's full month name and year, uppercased using
 * the current culture.
 */
using System;
using prinevio.Sources.Model.PaymentsAndDebts;


namespace prinevio.Sources.Pages.Compensation.Payments
{
    public class CompensationPaymentsGroupProvider : prinevio.Sources.Utils.IGroupProvider<PaymentsData>
    {
        public string GetGroup(PaymentsData obj)
        {
            return $"{obj.Date:MMMM yyyy}".ToUpper();
        }
    }
}
