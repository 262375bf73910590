/*
 * Tracks the attestation-with-period page for the follow analytics provider. The base class
 * handles page launch and back navigation, and two extra handlers record whether the user exported
 * by PDF or by post. Every handler writes into the shared ExitEvent, filling the attestation type,
 * period and export nature from the lookup tables.
 */
using SeldeTo.Analytics.Navigation;
using SeldeTo.Analytics.Providers.FollowAnalytics;
using prinevio.Sources.Analytics.Attestations;
using prinevio.Sources.Model.Attestations.Enum;
using prinevio.Sources.Pages.Attestations.WithPeriod;

namespace prinevio.Sources.Analytics.Attestations.WithPeriod
{
    public class FollowAttestationsWithPeriodAnalyticsConfigurer : SimpleEventFollowAnalyticsConfigurer<AttestationsWithPeriodViewModel>
    {
        public const string ATTESTATIONS_CHOIX_PERIODE_PAIEMENT = "Choix attestation paiement";
        public const string ATTESTATIONS_CHOIX_PERIODE_INDEMNISEES = "Choix attestation périodes indemnisées";
        public const string EVT_ON_LEAVING = "Mes Attestations Obtenir l'attestation";

        public FollowAttestationsWithPeriodAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics)
            : base(followAnalytics) { }

        public override void Initialize()
        {
            // Page launch and back navigation are wired through the base initializer, while the
            // post and PDF buttons get their own handlers just below.
            Initialize(null, EVT_ON_LEAVING, "AttestationsWithPeriodPageTracker.pageLaunched", "AttestationsWithPeriodPageTracker.goBackButtonClicked");
            RegisterEvent("AttestationsWithPeriodPageTracker.postButtonClicked", HandlePostClicked);
            RegisterEvent("AttestationsWithPeriodPageTracker.pdfButtonClicked", HandlePdfClicked);
        }

        public override void HandlePageLaunched(AttestationsWithPeriodViewModel vm)
        {
            // Only PAYMENT, LAST_PAYMENT and COMPENSATION_PERIOD pick a screen name. Any other
            // type, or a null attestation, leaves ScreenName as it was before the base handler
            // runs.
            if (vm.Attestation != null)
            {
                if (vm.Attestation.AttestationType == AttestationType.PAYMENT || vm.Attestation.AttestationType == AttestationType.LAST_PAYMENT)
                    ScreenName = ATTESTATIONS_CHOIX_PERIODE_PAIEMENT;
                else if (vm.Attestation.AttestationType == AttestationType.COMPENSATION_PERIOD)
                    ScreenName = ATTESTATIONS_CHOIX_PERIODE_INDEMNISEES;
            }

            base.HandlePageLaunched(vm);
        }

        private void HandlePdfClicked(AttestationsWithPeriodViewModel vm)
        {
            ExitEvent.ExitAction = "PDF";
            UpdateEvent(vm, "PDF");
        }

        private void HandlePostClicked(AttestationsWithPeriodViewModel vm)
        {
            ExitEvent.ExitAction = "Courrier";
            UpdateEvent(vm, "Courrier");
        }

        /// <summary>
        /// Both lookups index the tables directly, so vm.Attestation must be non-null and both enum
        /// values must be listed, or the indexer throws. Example: a PAYMENT attestation over
        /// ONE_MONTH exported by PDF yields "paiement", "Sur un mois" and "PDF".
        /// </summary>
        private void UpdateEvent(AttestationsWithPeriodViewModel vm, string exportType)
        {
            ExitEvent["Type attestation"] = AnalyticsAttestationsConstants.AttestationTypeKeys[vm.Attestation.AttestationType];
            ExitEvent["Période"] = AnalyticsAttestationsConstants.AttestationPeriodTypeKeys[vm.CurrentAttestationPeriodType];
            ExitEvent["Nature export"] = exportType;
        }

        public override void Reset()
        {
            base.Reset();

            // Seeded after the base reset, so an exit without a PDF or post click still carries
            // all three keys.
            ExitEvent["Type attestation"] = "N/A";
            ExitEvent["Période"] = "N/A";
            ExitEvent["Nature export"] = "N/A";
        }

        public override void HandleGoBack(AttestationsWithPeriodViewModel vm)
        {
            base.HandleGoBack(vm);
            // Going back refreshes only the attestation type. Period and export nature keep their
            // current values, which are "N/A" unless a click set them since the last reset.
            ExitEvent["Type attestation"] = AnalyticsAttestationsConstants.AttestationTypeKeys[vm.Attestation.AttestationType];
        }
    }
}
