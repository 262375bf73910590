/*
 * Converts the payments-and-debts service DTO into the app model by copying each payment and debt
 * into a model object and sorting both lists newest first. It also flags the first and last
 * payment. A list stays null when the DTO's list is null or empty, so consumers get null rather
 * than an empty list. The withholding tax rate type is derived from the DTO's flags in a fixed
 * order of precedence.
 */
using prinevio.Sources.Services.PaymentsAndDebts.Dto;
using System;
using System.Collections.Generic;
using System.Linq;

namespace prinevio.Sources.Model.PaymentsAndDebts
{
    public class PaymentsAndDebtsData
    {
        public List<PaymentsData> Payments { get; set; }

        public List<DebtsData> Debts { get; set; }

        public static PaymentsAndDebtsData FromDto(PaymentsAndDebtsDto dto)
        {
            // A null DTO, for example when the service returns nothing, raises
            // InvalidOperationException rather than producing empty data.
            if (dto == null)
                throw new InvalidOperationException("dto cannot be null");

            var result = new PaymentsAndDebtsData();

            // Requiring Count > 0 means the list holds at least one payment after the loop, so
            // FirstOrDefault and LastOrDefault below cannot return null.
            if (dto.Payments != null && dto.Payments.Count > 0)
            {
                result.Payments = new List<PaymentsData>();
                foreach (var paymentsDto in dto.Payments)
                {
                    var whTaxAmount = paymentsDto.WithholdingTaxAmount;

                    // AllocationsAmount is stored net of withholding tax: 100 allocated with 15
                    // withheld gives 85, while WithholdingTaxAmount keeps the 15. A missing rate
                    // amount becomes 0.
                    result.Payments.Add(new PaymentsData
                    {
                        AllocationsAmount = paymentsDto.AllocationsAmount - whTaxAmount,
                        Date = paymentsDto.Date,
                        DebtAmount = paymentsDto.DebtAmount,
                        HelpAmount = paymentsDto.HelpAmount,
                        OtherPaymentsAmount = paymentsDto.OtherPaymentsAmount,
                        PaymentAmount = paymentsDto.PaymentAmount,
                        RetainAmount = paymentsDto.RetainAmount,
                        WithholdingTaxAmount = whTaxAmount,
                        WithholdingTaxRate = paymentsDto.WithholdingTaxRateAmount ?? 0,
                        WithholdingTaxRateType = ConvertToTaxRateType(paymentsDto)
                    });


                }
                // Comparing p2 to p1 reverses the usual order, so payments dated March and January
                // come out March first. The flags below therefore mark the newest as first and the
                // oldest as last; with a single payment, that one item gets both flags.
                result.Payments.Sort((PaymentsData p1, PaymentsData p2) => DateTime.Compare(p2.Date, p1.Date));
                result.Payments.FirstOrDefault().IsFirstItem = true;
                result.Payments.LastOrDefault().IsLastItem = true;
            }

            if (dto.Debts != null && dto.Debts.Count > 0)
            {
                result.Debts = new List<DebtsData>();
                foreach (var debtsDto in dto.Debts)
                {
                    result.Debts.Add(new DebtsData
                    {
                        Date = debtsDto.Date,
                        Id = debtsDto.Id,
                        InitialAmount = debtsDto.InitialAmount,
                        ResultedAmount = debtsDto.ResultedAmount,
                        Reason = debtsDto.Reason
                    });
                }
                // Debts use the same newest-first order but get no first or last flags.
                result.Debts.Sort((DebtsData p1, DebtsData p2) => DateTime.Compare(p2.Date, p1.Date));
            }

            return result;
        }

        /// <summary>
        /// Checks run in this order, and the first match wins. Personalized and Depersonalized
        /// apply only when a rate amount is present. For example, IsRatePersonalized with a null
        /// amount falls through to the later checks. With no other flag set, it ends as
        /// MultipleOrIndetermined, as does any DTO with no matching flag.
        /// </summary>
        private static WithholdingTaxRateType ConvertToTaxRateType(PaymentsDto paymentsDto)
        {
            if (paymentsDto.IsRatePersonalized && paymentsDto.WithholdingTaxRateAmount != null)
                return WithholdingTaxRateType.Personalized;
            if (paymentsDto.IsRateDepersonalized && paymentsDto.WithholdingTaxRateAmount != null)
                return WithholdingTaxRateType.Depersonalized;
            if (paymentsDto.IsRateFlat)
                return WithholdingTaxRateType.Flat;
            if (paymentsDto.IsNotSubjectToWithholdingTax)
                return WithholdingTaxRateType.NotConcerned;
            if (paymentsDto.IsRateMultiple)
                return WithholdingTaxRateType.MultipleOrIndetermined;
            return WithholdingTaxRateType.MultipleOrIndetermined;
        }
    }
}
