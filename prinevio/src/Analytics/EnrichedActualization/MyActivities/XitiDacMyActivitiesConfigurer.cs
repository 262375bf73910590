/*
 * Sends the activities page's tracker keys to AT Internet, using mostly the same keys as the
 * FollowAnalytics configurer, so both providers react to the same page events. Registration
 * happens in the constructor. Most keys map directly to a fixed action tag. The blocking error
 * popup's close key is the exception: it routes to a handler that picks the tag from the popup
 * result.
 */
using SeldeTo.Analytics.Providers.AtInternet;
using prinevio.Sources.Pages.EnrichedActualization.MyActivities;
using prinevio.Sources.Services.EnrichedActualization.Popups;

namespace prinevio.Sources.Analytics.EnrichedActualization.MyActivities
{
    public class XitiDacMyActivitiesConfigurer
    {
        /// <summary>
        /// Shared third tag segments that group the close popup's buttons and the save-error
        /// popup's buttons under the "DAC"/"Activites" chapter.
        /// </summary>
        private const string CLOSE_POPUP_SUB_SUB_CHAPTER = "Popup_fermer";
        private const string ERROR_POPUP_SUB_SUB_CHAPTER = "Popup_erreur_enreg";

        internal static readonly string MY_ACTIVITIES_SCREEN = Screens.Name("DAC", "Activites");

        public static readonly ActionTag CLICK_ON_BACK = Tags.Name("DAC" , "Activites" , "Back").Navigation();
        public static readonly ActionTag CLICK_ON_CONTINUE = Tags.Name("DAC" , "Activites" , "Poursuivre").Navigation();
        public static readonly ActionTag CLICK_ON_QUIT_WITHOUT_SAVING = Tags.Name("DAC" , "Activites" , CLOSE_POPUP_SUB_SUB_CHAPTER , "Quitter_sans_enregistrer").Navigation();
        public static readonly ActionTag CLICK_ON_SAVE_AND_QUIT = Tags.Name("DAC" , "Activites" , CLOSE_POPUP_SUB_SUB_CHAPTER , "Enregistrer_et_quitter").Navigation();
        /// <summary>
        /// This tag covers dismissing the close popup, as opposed to the save-and-quit or
        /// quit-without-saving choices, which are tagged as navigation.
        /// </summary>
        public static readonly ActionTag CLICK_ON_CLOSE_POPUP_CLOSE = Tags.Name("DAC" , "Activites" , CLOSE_POPUP_SUB_SUB_CHAPTER , "Fermer_popup").Click();
        public static readonly ActionTag OK_CLOSE_BLOCKING_ERROR_POPUP = Tags.Name("DAC" , "Activites" , ERROR_POPUP_SUB_SUB_CHAPTER , "OK").Click();
        public static readonly ActionTag DISMISS_BLOCKING_ERROR_POPUP = Tags.Name("DAC" , "Activites" , ERROR_POPUP_SUB_SUB_CHAPTER , "Fermer_popup").Click();
        public static readonly ActionTag CLICK_ON_HELP = Tags.Name("DAC" , "Activites" , "Aide").Navigation();

        private readonly IAtInternetFacade _atInternet;

        public XitiDacMyActivitiesConfigurer(IAtInternetFacade atInternet)
        {
            _atInternet = atInternet;

            Initialize();
        }

        private void Initialize()
        {
            _atInternet.RegisterScreen("DacMyActivitiesPageTracker.pageLaunched", MY_ACTIVITIES_SCREEN);

            _atInternet.RegisterEvent("DacMyActivitiesPageTracker.goBack", CLICK_ON_BACK);
            _atInternet.RegisterEvent("DacMyActivitiesPageTracker.continueClicked", CLICK_ON_CONTINUE);
            _atInternet.RegisterEvent("DacMyActivitiesPageTracker.closePopupSaveAndQuitClicked", CLICK_ON_SAVE_AND_QUIT);
            _atInternet.RegisterEvent("DacMyActivitiesPageTracker.closePopupQuitWithoutSavingClicked", CLICK_ON_QUIT_WITHOUT_SAVING);
            _atInternet.RegisterEvent("DacMyActivitiesPageTracker.closePopupCloseClicked", CLICK_ON_CLOSE_POPUP_CLOSE);

            // Registered with a handler instead of a fixed tag because the tag to send depends on
            // how the popup was closed.
            _atInternet.RegisterEvent<IDacMyActivitiesViewModel, BlockingErrorPopupResult>("DacMyActivitiesPageTracker.blockingErrorPopupClosed", OnBlockingErrorPopupClosed);

            // The key "openHelpError" is tagged as navigation to the help page, the same key that
            // marks help as consulted in the FollowAnalytics configurer.
            _atInternet.RegisterEvent("DacMyActivitiesPageTracker.openHelpError", CLICK_ON_HELP);
        }

        internal void OnBlockingErrorPopupClosed(IDacMyActivitiesViewModel vm, BlockingErrorPopupResult result)
        {
            // OK sends the "OK" tag, and any other result value sends the "Fermer_popup" tag of
            // the error popup.
            _atInternet.TagAction(result == BlockingErrorPopupResult.OK ? OK_CLOSE_BLOCKING_ERROR_POPUP : DISMISS_BLOCKING_ERROR_POPUP);
        }
    }
}
