/*
 * Registers AT Internet screen and action tags for the maintain-registration page, using the same
 * tracker keys as the FollowAnalytics configurer. Registration happens in the constructor, so
 * building the object is enough to activate it. Every tag shares the chapter path "DAC",
 * "Validation", "Maintien_inscription". The four exit buttons are navigation actions and the popup
 * closes are click actions. The blocking-error popup gets a handler instead of a fixed tag,
 * because its tag depends on how the popup was closed.
 */
using SeldeTo.Analytics.Providers.AtInternet;
using prinevio.Sources.Pages.EnrichedActualization.MaintainRegistration;
using prinevio.Sources.Services.EnrichedActualization.Popups;

namespace prinevio.Sources.Analytics.EnrichedActualization.MaintainRegistration
{
    public class XitiDacMaintainRegistrationConfigurer
    {
        /// <summary>
        /// The same three chapter levels prefix every action tag below, so a change here needs the
        /// matching change in each tag.
        /// </summary>
        internal static readonly string MAINTAIN_REGISTRATION_SCREEN = Screens.Name("DAC",
            "Validation",
            "Maintien_inscription");

        internal static readonly ActionTag CLICK_ON_BACK = Tags.Name("DAC",
                "Validation",
                "Maintien_inscription",
                "Back")
            .Navigation();

        internal static readonly ActionTag CLICK_ON_CONTINUE = Tags.Name("DAC",
                "Validation",
                "Maintien_inscription",
                "Poursuivre")
            .Navigation();

        internal static readonly ActionTag CLICK_ON_SAVE_AND_QUIT = Tags.Name("DAC",
                "Validation",
                "Maintien_inscription",
                "Enregistrer_et_quitter")
            .Navigation();

        internal static readonly ActionTag CLICK_ON_QUIT_WITHOUT_SAVING = Tags.Name("DAC",
                "Validation",
                "Maintien_inscription",
                "Quitter_sans_enregistrer")
            .Navigation();

        /// <summary>
        /// Closing the exit popup is reported as a click, unlike the four exit choices, which are
        /// navigation actions.
        /// </summary>
        internal static readonly ActionTag CLICK_ON_CLOSE_POPUP_CLOSE = Tags.Name("DAC",
                "Validation",
                "Maintien_inscription",
                "Fermer_popup")
            .Click();

        /// <summary>
        /// Only one of these two tags is sent per popup closing, and OnBlockingErrorPopupClosed
        /// picks which.
        /// </summary>
        internal static readonly ActionTag OK_CLOSE_BLOCKING_ERROR_POPUP = Tags.Name("DAC",
                "Validation",
                "Maintien_inscription",
                "Erreur_enreg_OK")
            .Click();

        internal static readonly ActionTag DISMISS_BLOCKING_ERROR_POPUP = Tags.Name("DAC",
                "Validation",
                "Maintien_inscription",
                "Erreur_enreg_Fermer_popup")
            .Click();

        private const string SUB_SUB_CHAPTER = "Maintien_inscription";

        private readonly IAtInternetFacade _atInternet;

        /// <summary>
        /// Calls Initialize directly, so the registrations exist as soon as the instance is built.
        /// </summary>
        public XitiDacMaintainRegistrationConfigurer(IAtInternetFacade atInternet)
        {
            _atInternet = atInternet;

            Initialize();
        }

        private void Initialize()
        {
            _atInternet.RegisterScreen("DacMaintainRegistrationPageTracker.pageLaunched",
                MAINTAIN_REGISTRATION_SCREEN);

            _atInternet.RegisterEvent("DacMaintainRegistrationPageTracker.goBack",
                CLICK_ON_BACK);

            _atInternet.RegisterEvent("DacMaintainRegistrationPageTracker.continueClicked",
                CLICK_ON_CONTINUE);

            _atInternet.RegisterEvent("DacMaintainRegistrationPageTracker.closePopupSaveAndQuitClicked",
                CLICK_ON_SAVE_AND_QUIT);

            _atInternet.RegisterEvent("DacMaintainRegistrationPageTracker.closePopupQuitWithoutSavingClicked",
                CLICK_ON_QUIT_WITHOUT_SAVING);

            // Only AT Internet handles this key; the FollowAnalytics configurer for this page
            // registers no handler for it.
            _atInternet.RegisterEvent("DacMaintainRegistrationPageTracker.closePopupCloseClicked",
                CLICK_ON_CLOSE_POPUP_CLOSE);

            // Uses a typed handler because the tag to send depends on the popup result delivered
            // with the event.
            _atInternet.RegisterEvent<IDacMaintainRegistrationViewModel, BlockingErrorPopupResult>("DacMaintainRegistrationPageTracker.blockingErrorPopupClosed",
                OnBlockingErrorPopupClosed);
        }

        internal void OnBlockingErrorPopupClosed(IDacMaintainRegistrationViewModel vm,
                BlockingErrorPopupResult result)
        {
            // An OK result sends the OK tag, and any other result sends the dismiss tag.
            var tag = result == BlockingErrorPopupResult.OK
                ? OK_CLOSE_BLOCKING_ERROR_POPUP
                : DISMISS_BLOCKING_ERROR_POPUP;
            _atInternet.TagAction(tag);
        }
    }
}
