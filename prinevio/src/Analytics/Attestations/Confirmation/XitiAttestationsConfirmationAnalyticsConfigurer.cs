/*
 * Tags the attestation confirmation page as an AT Internet page view each time the launch message
 * arrives. The screen name is built once, and registration runs in the constructor.
 */
using SeldeTo.Analytics.Providers.AtInternet;
using prinevio.Sources.Pages.Attestations.Confirmation;
using static SeldeTo.Analytics.Providers.AtInternet.Screens;

namespace prinevio.Sources.Analytics.Attestations.Confirmation {
    public class XitiAttestationsConfirmationAnalyticsConfigurer {
        internal static readonly string ATTESTATIONS_CONFIRM_COURRIER = Name("Attestations", "Confirmation_attestation_courrier");

        private readonly IAtInternetFacade _facade;

        public XitiAttestationsConfirmationAnalyticsConfigurer(IAtInternetFacade facade) {
            _facade = facade;

            Initialize();
        }

        private void Initialize() {
            // Registration is typed, so the handler receives the view model, although only the
            // constant page name is tagged.
            _facade.RegisterScreen<AttestationsConfirmationViewModel>("AttestationsConfirmationPageTracker.pageLaunched", HandlePageLaunched);
        }

        public void HandlePageLaunched(AttestationsConfirmationViewModel vm) {
            _facade.TagPage(ATTESTATIONS_CONFIRM_COURRIER);
        }
    }
}
