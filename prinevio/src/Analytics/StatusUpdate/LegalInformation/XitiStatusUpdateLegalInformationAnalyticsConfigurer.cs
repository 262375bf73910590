/*
 * Maps AT Internet tags for the legal information step straight to page tracker events: the launch
 * sends the MENTION_LEGALES page, and showing the edit status update popup sends a navigation
 * action tag. No handler code runs; the constructor registers both pairs on the facade at once.
 */
using SeldeTo.Analytics.Providers.AtInternet;

namespace prinevio.Sources.Analytics.StatusUpdate.LegalInformation
{
    public class XitiStatusUpdateLegalInformationAnalyticsConfigurer
    {
        internal static readonly string MENTION_LEGALES = Screens.Name("Actu_avec_evenement", "Mention_legales");
        internal static readonly ActionTag CLIC_POPUP_AVERTISSEMENT_MODIF_ACTUALISATION = Tags.Name("Actu", "Popup_avertissement_modif_actualisation")
            .Navigation();

        private readonly IAtInternetFacade _facade;

        public XitiStatusUpdateLegalInformationAnalyticsConfigurer(IAtInternetFacade facade)
        {
            _facade = facade;
            Initialize();
        }

        private void Initialize()
        {
            _facade.RegisterScreen("StatusUpdateLegalInformationPageTracker.pageLaunched", MENTION_LEGALES);
            _facade.RegisterEvent("StatusUpdateLegalInformationPageTracker.editStatusUpdatePopupShowed", CLIC_POPUP_AVERTISSEMENT_MODIF_ACTUALISATION);
        }

    }
}
