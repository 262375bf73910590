/*
 * Maps the questionnaire step's page tracker events straight to AT Internet tags, registering them
 * all in the constructor. The launch sends the FORMULAIRE page, and the cancel and back popups
 * each send the same three action tags for shown, canceled and confirmed, so the tags alone don't
 * tell which popup was used.
 */
using SeldeTo.Analytics.Providers.AtInternet;

namespace prinevio.Sources.Analytics.StatusUpdate.Questions
{
    public class XitiStatusUpdateQuestionsAnalyticsConfigurer
    {

        internal static readonly string FORMULAIRE = Screens.Name("Actu_avec_evenement", "Formulaire");
        /// <summary>
        /// Sent when either the cancel or the back popup is shown.
        /// </summary>
        public static readonly ActionTag CLIC_POPUP_CONFIRMATION_ABANDONNER_ACTUALISATION = Tags.Name("Actu_avec_evenement", "Formulaire", "Popup_abandonner_actualisation")
            .Navigation();
        public static readonly ActionTag CLIC_POPUP_ABANDONNER_ACTUALISATION_VALIDER_ABANDON = Tags.Name("Actu_avec_evenement", "Formulaire", "Popup_abandonner_actualisation_valider_abandon")
            .Navigation();

        public static readonly ActionTag CLIC_POPUP_ABANDONNER_ACTUALISATION_ANNULER_ABANDON = Tags.Name("Actu_avec_evenement", "Formulaire", "Popup_abandonner_actualisation_annuler_abandon")
            .Navigation();

        private readonly IAtInternetFacade _facade;

        public XitiStatusUpdateQuestionsAnalyticsConfigurer(IAtInternetFacade facade)
        {
            _facade = facade;
            Initialize();
        }

        private void Initialize()
        {
            _facade.RegisterScreen("StatusUpdateQuestionsPageTracker.pageLaunched", FORMULAIRE);
            // Canceling either popup sends the ANNULER_ABANDON tag and confirming sends
            // VALIDER_ABANDON; the two tag names differ only in their last part.
            _facade.RegisterEvent("StatusUpdateQuestionsPageTracker.cancelPopupCanceled", CLIC_POPUP_ABANDONNER_ACTUALISATION_ANNULER_ABANDON);
            _facade.RegisterEvent("StatusUpdateQuestionsPageTracker.cancelPopupConfirmed", CLIC_POPUP_ABANDONNER_ACTUALISATION_VALIDER_ABANDON);
            _facade.RegisterEvent("StatusUpdateQuestionsPageTracker.cancelPopupShowed", CLIC_POPUP_CONFIRMATION_ABANDONNER_ACTUALISATION);
            _facade.RegisterEvent("StatusUpdateQuestionsPageTracker.backPopupCanceled", CLIC_POPUP_ABANDONNER_ACTUALISATION_ANNULER_ABANDON);
            _facade.RegisterEvent("StatusUpdateQuestionsPageTracker.backPopupConfirmed", CLIC_POPUP_ABANDONNER_ACTUALISATION_VALIDER_ABANDON);
            _facade.RegisterEvent("StatusUpdateQuestionsPageTracker.backPopupShowed", CLIC_POPUP_CONFIRMATION_ABANDONNER_ACTUALISATION);
        }
    }
}
