/*
 * Tags the attestation list page as an AT Internet page view whenever its launch message arrives.
 * The constructor performs the registration.
 */
using SeldeTo.Analytics.Providers.AtInternet;
using prinevio.Sources.Pages.Attestations.List;
using static SeldeTo.Analytics.Providers.AtInternet.Screens;

namespace prinevio.Sources.Analytics.Attestations.List {
    public class XitiAttestationsListAnalyticsConfigurer {
        internal static readonly string ATTESTATIONS_LISTE = Name("Attestations", "Liste_attestations");

        private readonly IAtInternetFacade _facade;

        public XitiAttestationsListAnalyticsConfigurer(IAtInternetFacade facade) {
            _facade = facade;

            Initialize();
        }

        private void Initialize() {
            // Registration is typed, but the handler ignores the view model and tags only the
            // constant page name.
            _facade.RegisterScreen<AttestationsListViewModel>("AttestationsListPageTracker.pageLaunched", HandlePageLaunched);
        }

        public void HandlePageLaunched(AttestationsListViewModel vm) {
            _facade.TagPage(ATTESTATIONS_LISTE);
        }
    }
}
