/*
 * Registers AT Internet tags for the "other actions" page of the job-search step as soon as an
 * instance is built. Launching the page maps to a screen tag, and back and continue map to fixed
 * navigation tags. Closing the blocking save-error popup calls a handler that picks the tag from
 * the popup result.
 */
using SeldeTo.Analytics.Providers.AtInternet;
using prinevio.Sources.Pages.EnrichedActualization.MyOtherActions;
using prinevio.Sources.Services.EnrichedActualization.Popups;

namespace prinevio.Sources.Analytics.EnrichedActualization.MyOtherActions
{
    public class XitiDacMyOtherActionsConfigurer
    {
        /// <summary>
        /// The screen and tag names are built from the same section segments, so renaming a segment
        /// changes every tag built from it.
        /// </summary>
        internal static readonly string SCREEN = Screens.Name("DAC", "Recherche_emploi", "Autres_demarches");
        internal static readonly ActionTag CLICK_ON_BACK = Tags.Name("DAC", "Recherche_emploi", "Autres_demarches", "Back").Navigation();
        internal static readonly ActionTag CLICK_ON_CONTINUE = Tags.Name("DAC", "Recherche_emploi", "Autres_demarches", "Valider").Navigation();
        /// <summary>
        /// The two popup tags share a popup-specific segment; OK is tagged as a click, and
        /// dismissing it is tagged as navigation.
        /// </summary>
        internal static readonly ActionTag OK_CLOSE_BLOCKING_ERROR_POPUP = Tags.Name("DAC", "Recherche_emploi", "Autres_demarches-Popup_erreur_enreg", "OK").Click();
        internal static readonly ActionTag DISMISS_BLOCKING_ERROR_POPUP = Tags.Name("DAC", "Recherche_emploi", "Autres_demarches-Popup_erreur_enreg", "Fermer_popup").Navigation();

        private readonly IAtInternetFacade _atInternet;

        public XitiDacMyOtherActionsConfigurer(IAtInternetFacade atInternet)
        {
            _atInternet = atInternet;
            // Registration happens in the constructor, so each instance registers its handlers
            // once and needs no further call.
            Initialize();
        }

        private void Initialize()
        {
            _atInternet.RegisterScreen("DacMyOtherActionsPageTracker.pageLaunched", SCREEN);
            _atInternet.RegisterEvent("DacMyOtherActionsPageTracker.goBack", CLICK_ON_BACK);
            _atInternet.RegisterEvent("DacMyOtherActionsPageTracker.continueClicked", CLICK_ON_CONTINUE);
            _atInternet.RegisterEvent<IDacMyOtherActionsViewModel, BlockingErrorPopupResult>("DacMyOtherActionsPageTracker.blockingErrorPopupClosed", OnBlockingErrorPopupClosed);
        }

        internal void OnBlockingErrorPopupClosed(IDacMyOtherActionsViewModel vm, BlockingErrorPopupResult result)
        {
            // Only OK has its own tag; every other result, including values added to the enum
            // later, is tagged as a dismissal.
            switch (result)
            {
                case BlockingErrorPopupResult.OK:
                    _atInternet.TagAction(OK_CLOSE_BLOCKING_ERROR_POPUP, -1);
                    break;
                default:
                    _atInternet.TagAction(DISMISS_BLOCKING_ERROR_POPUP, -1);
                    break;
            }
        }
    }
}
