/*
 * Fills the exit event for the attestation PDF reading page from the view model. The attestation
 * type is always set, and a period label is set when the view model is a period or withholding-tax
 * type. HandlePageLaunched replaces the base launch handling: it resets, tags the exit screen and
 * then computes the fields. For withholding-tax attestations on a one-year period, the period key
 * is replaced by a label relative to the current year.
 */
using SeldeTo.Analytics.Providers.FollowAnalytics;
using prinevio.Sources.Pages.Attestations;
using prinevio.Sources.Pages.Attestations.WithHoldingTax;
using prinevio.Sources.Pages.Attestations.WithPeriod;

namespace prinevio.Sources.Analytics.Attestations.Open {
    public class FollowAttestationsOpenPdfAnalyticsConfigurer : SimpleEventFollowAnalyticsConfigurer<AttestationsViewModelBase> {
        public const string ATTESTATIONS_OPEN_PDF = "Attestation PDF Lecture";
        public const string EVT_ON_LEAVING = "Mes Attestations Lecture";

        public FollowAttestationsOpenPdfAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics) : base(followAnalytics) {
        }

        public override void Initialize() {
            Initialize(ATTESTATIONS_OPEN_PDF,
                EVT_ON_LEAVING,
                "AttestationsOpenPdfTracker.pageLaunched");
        }

        /// <summary>
        /// Both fields default to N/A, so attestations without a period still report a value for
        /// it.
        /// </summary>
        public override void Reset() {
            base.Reset();
            ExitEvent["Type attestation"] = "N/A";
            ExitEvent["Période"] = "N/A";
        }

        public override void HandlePageLaunched(AttestationsViewModelBase vm) {
            // Resetting first clears any values left from a previous launch before they are
            // written again.
            Reset();
            FollowAnalytics.TagExitScreen(ATTESTATIONS_OPEN_PDF);
            ExitEvent["Type attestation"] = AnalyticsAttestationsConstants.AttestationTypeKeys[vm.Attestation.AttestationType];

            // Pattern matching sets the period only for view models that carry a period type;
            // other types keep N/A.
            if (vm is AttestationsWithPeriodViewModel vmWithPeriod) {
                ExitEvent["Période"] = AnalyticsAttestationsConstants.AttestationPeriodTypeKeys[vmWithPeriod.CurrentAttestationPeriodType];
            }

            // This check is separate from the one above, so a view model that matches both types
            // ends up with the period from this branch.
            if (vm is AttestationsWithHoldingTaxViewModel vmWithHoldingTaxViewModel) {
                ExitEvent["Période"] = AnalyticsAttestationsConstants.AttestationPeriodTypeKeys[vmWithHoldingTaxViewModel.CurrentAttestationPeriodType];

                // For one-year periods the period key is replaced by a year label relative to
                // CurrentYear; other period types keep the key.
                if (vmWithHoldingTaxViewModel.CurrentAttestationPeriodType.Equals(AttestationPeriodType.ONE_YEAR)) {
                    int currentYear = vmWithHoldingTaxViewModel.CurrentYear;
                    string yearType = "N/A";
                    // YearSelected is compared as text with the year's ToString. With CurrentYear
                    // Y, a YearSelected equal to the text of Y-2 gives N-2. Older years, or text
                    // that does not match exactly, stay N/A.
                    if (currentYear.ToString().Equals(vmWithHoldingTaxViewModel.YearSelected)) {
                        yearType = "N";
                    } else if ((currentYear - 1).ToString().Equals(vmWithHoldingTaxViewModel.YearSelected)) {
                        yearType = "N-1";
                    } else if ((currentYear - 2).ToString().Equals(vmWithHoldingTaxViewModel.YearSelected)) {
                        yearType = "N-2";
                    }

                    ExitEvent["Période"] = yearType;
                }
            }
        }
    }
}
