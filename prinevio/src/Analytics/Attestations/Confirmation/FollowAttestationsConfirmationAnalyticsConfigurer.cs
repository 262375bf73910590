/*
 * Builds the exit event for the mail-attestation confirmation page on top of a simple-event base.
 * Initialize passes the screen name, the leaving-event name and the launch message to the base. It
 * then registers three click messages. Each click handler sets a fixed exit action label and
 * copies the attestation type key from the view model into the event.
 */
using SeldeTo.Analytics.Providers.FollowAnalytics;
using prinevio.Sources.Pages.Attestations.Confirmation;

namespace prinevio.Sources.Analytics.Attestations.Confirmation {
    public class FollowAttestationsConfirmationAnalyticsConfigurer
        : SimpleEventFollowAnalyticsConfigurer<AttestationsConfirmationViewModel> {
        public const string ATTESTATIONS_CONFIRM_COURRIER = "Confirmation attestation courrier";
        public const string EVT_ON_LEAVING = "Mes Attestations Confirmation";

        public FollowAttestationsConfirmationAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics) : base(
            followAnalytics) {
        }

        /// <summary>
        /// The base overload receives the screen, the leaving event and the launch message; the
        /// three clicks are registered afterwards with handlers that take the view model.
        /// </summary>
        public override void Initialize() {
            Initialize(ATTESTATIONS_CONFIRM_COURRIER,
                EVT_ON_LEAVING,
                "AttestationsConfirmationPageTracker.pageLaunched");
            RegisterEvent("AttestationsConfirmationPageTracker.goToHomeClicked", HandleGoToHomeClicked);
            RegisterEvent("AttestationsConfirmationPageTracker.goToAttestationsListClicked",
                HandleGoToAttestationsListClicked);
            RegisterEvent("AttestationsConfirmationPageTracker.goBackButtonClicked", HandleGoBackClicked);
        }

        /// <summary>
        /// The key is read through the AttestationTypeKeys indexer using
        /// vm.Attestation.AttestationType, so vm.Attestation must be set when any click handler
        /// runs.
        /// </summary>
        private void SetAttestationType(AttestationsConfirmationViewModel vm) {
            ExitEvent["Type attestation"] = AnalyticsAttestationsConstants.AttestationTypeKeys[vm.Attestation.AttestationType];
        }
        
        /// <summary>
        /// Each handler sets its own exit label, then the attestation type, so both fields describe
        /// the same click.
        /// </summary>
        private void HandleGoToAttestationsListClicked(AttestationsConfirmationViewModel vm) {
            ExitEvent.ExitAction = "Autre demande";
            SetAttestationType(vm);
        }

        private void HandleGoBackClicked(AttestationsConfirmationViewModel vm) {
            ExitEvent.ExitAction = "Back";
            SetAttestationType(vm);
        }

        private void HandleGoToHomeClicked(AttestationsConfirmationViewModel vm) {
            ExitEvent.ExitAction = "Retour à l'accueil";
            SetAttestationType(vm);
        }
    }
}
