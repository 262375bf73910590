/*
 * Display model for one payment, with its amounts, withholding tax details and flags for its
 * position in the sorted list. WithholdingTaxInfoLabel picks one of three resource strings from
 * the tax amount, rate and rate type.
 */
using prinevio.Sources.Res;
using System;

namespace prinevio.Sources.Model.PaymentsAndDebts
{
    public class PaymentsData : PeModelBase
    {
        public DateTime Date { get; set; }

        public double PaymentAmount { get; set; }

        public double AllocationsAmount { get; set; }

        public double HelpAmount { get; set; }

        public double OtherPaymentsAmount { get; set; }

        public double RetainAmount { get; set; }

        public double DebtAmount { get; set; }

        public double WithholdingTaxAmount { get; set; }

        public double WithholdingTaxRate { get; set; }

        public WithholdingTaxRateType WithholdingTaxRateType { get; set; }

        /// <summary>
        /// Set by PaymentsAndDebtsData.FromDto on the newest and oldest entries after sorting.
        /// </summary>
        public bool IsFirstItem { get; set; }

        public bool IsLastItem { get; set; }

        public bool IsFirstItemSection { get; set; }

        /// <summary>
        /// Recomputed on every read, so it follows later changes to the amount, rate or type.
        /// </summary>
        public string WithholdingTaxInfoLabel => FormatWithholdingTaxInfoLabel();

        private string FormatWithholdingTaxInfoLabel()
        {
            // A zero tax amount wins over everything else, whatever the rate or type.
            if (WithholdingTaxAmount == 0)
            {
                return string.Format(AppResources.CompensationPaymentsNoWithholdingTaxInfoLabel);
            }

            // The rate is shown only when it is nonzero and the type is one that carries a rate.
            // For example, 15 withheld under a Flat type with rate 0 falls through to the
            // amount-only label.
            if (WithholdingTaxRate != 0
                && (WithholdingTaxRateType == WithholdingTaxRateType.Personalized
                || WithholdingTaxRateType == WithholdingTaxRateType.Depersonalized
                || WithholdingTaxRateType == WithholdingTaxRateType.Flat))
            {
                return string.Format(AppResources.CompensationPaymentsWithholdingTaxInfoLabel, WithholdingTaxAmount, WithholdingTaxRate);
            }

            return string.Format(AppResources.CompensationPaymentsWithholdingTaxNoRateInfoLabel, WithholdingTaxAmount);
        }
    }
}
