/*
 * Maps the launch and PDF button keys of the common confirmation page to an AT Internet screen
 * name and a download action tag. The constructor registers both right away, so the facade must be
 * ready when this object is built. No further calls are needed.
 */
using SeldeTo.Analytics.Providers.AtInternet;
using prinevio.Sources.Pages.StatusUpdate.Confirmation.Commons;

namespace prinevio.Sources.Analytics.StatusUpdate.Confirmation.Commons
{
    public class XitiStatusUpdateConfirmationCommonsAnalyticsConfigurer
    {
        private readonly IAtInternetFacade _facade;

        internal static readonly string CONFIRMATION_ACTU = Screens.Name("Actu_avec_evenement", "Confirmation_actu_avec_evenement");
        /// <summary>
        /// Marked as a download action, unlike the navigation and click tags used elsewhere.
        /// </summary>
        internal static readonly ActionTag CLIC_BOUTON_ACTU_CONFIRMATION_RECAP_PDF = Tags.Name("Actu_avec_evenement", "Bouton_recapitulatif").Download();

        public XitiStatusUpdateConfirmationCommonsAnalyticsConfigurer(IAtInternetFacade facade)
        {
            _facade = facade;
            Initialize();
        }

        private void Initialize()
        {
            _facade.RegisterScreen("StatusUpdateConfirmationCommonsPageTracker.pageLaunched", CONFIRMATION_ACTU);
            _facade.RegisterEvent("StatusUpdateConfirmationCommonsPageTracker.pdfButtonClicked", CLIC_BOUTON_ACTU_CONFIRMATION_RECAP_PDF);
        }
    }
}
