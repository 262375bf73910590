/*
 * Connects the special-situations page's tracker notifications to analytics screen and action
 * tags. The constructor stores the analytics facade and immediately calls Initialize, which
 * registers one screen and several events by their string keys. Most events map directly to a
 * prebuilt tag, while the blocking-error popup close goes through a handler that chooses a tag
 * from the popup result. The tags are static, built once and shared by every instance.
 */
using SeldeTo.Analytics.Providers.AtInternet;
using prinevio.Sources.Pages.EnrichedActualization.SpecialSituations;
using prinevio.Sources.Services.EnrichedActualization.Popups;

namespace prinevio.Sources.Analytics.EnrichedActualization.SpecialSituations
{
    public class XitiDacSpecialSituationsConfigurer
    {
        internal static readonly string SPECIAL_SITUATIONS_SCREEN =
            Screens.Name("DAC", "Situations_particulieres");
        /// <summary>
        /// The action tags share the same first two path segments; the popup tags add a popup
        /// segment before the button name.
        /// </summary>
        internal static readonly ActionTag CLICK_ON_BACK =
            Tags.Name("DAC", "Situations_particulieres", "Back").Navigation();
        internal static readonly ActionTag CLICK_ON_CONTINUE =
            Tags.Name("DAC", "Situations_particulieres", "Poursuivre").Navigation();
        internal static readonly ActionTag CLICK_ON_SAVE_AND_QUIT =
            Tags.Name("DAC", "Situations_particulieres", "Popup_fermer", "Enregistrer_et_quitter").Navigation();
        internal static readonly ActionTag CLICK_ON_QUIT_WITHOUT_SAVING =
            Tags.Name("DAC", "Situations_particulieres", "Popup_fermer", "Quitter_sans_enregistrer").Navigation();
        internal static readonly ActionTag CLICK_ON_CLOSE_POPUP_CLOSE =
            Tags.Name("DAC", "Situations_particulieres", "Popup_fermer", "Fermer_popup").Click();
        private const string CLOSE_POPUP_SUB_SUB_CHAPTER = "Popup_fermer";
        /// <summary>
        /// Using ERROR_POPUP_SUB_SUB_CHAPTER before its declaration works because it is a const
        /// substituted at compile time, so field order does not affect these initializers.
        /// </summary>
        internal static readonly ActionTag OK_CLOSE_BLOCKING_ERROR_POPUP =
            Tags.Name("DAC", "Situations_particulieres", ERROR_POPUP_SUB_SUB_CHAPTER, "OK").Click();
        internal static readonly ActionTag DISMISS_BLOCKING_ERROR_POPUP =
            Tags.Name("DAC", "Situations_particulieres", ERROR_POPUP_SUB_SUB_CHAPTER, "Fermer_popup").Click();
        private const string ERROR_POPUP_SUB_SUB_CHAPTER = "Popup_erreur_enreg";
        private readonly IAtInternetFacade _atInternet;

        public XitiDacSpecialSituationsConfigurer(IAtInternetFacade atInternet)
        {
            _atInternet = atInternet;
            // Registration happens in the constructor, so tracking is active as soon as an
            // instance exists.
            Initialize();
        }

        private void Initialize()
        {
            _atInternet.RegisterScreen("DacSpecialSituationsPageTracker.pageLaunched",
                SPECIAL_SITUATIONS_SCREEN);
            _atInternet.RegisterEvent("DacSpecialSituationsPageTracker.goBack",
                CLICK_ON_BACK);
            _atInternet.RegisterEvent("DacSpecialSituationsPageTracker.continueClicked",
                CLICK_ON_CONTINUE);
            _atInternet.RegisterEvent("DacSpecialSituationsPageTracker.closePopupSaveAndQuitClicked",
                CLICK_ON_SAVE_AND_QUIT);
            _atInternet.RegisterEvent("DacSpecialSituationsPageTracker.closePopupQuitWithoutSavingClicked",
                CLICK_ON_QUIT_WITHOUT_SAVING);
            _atInternet.RegisterEvent("DacSpecialSituationsPageTracker.closePopupCloseClicked",
                CLICK_ON_CLOSE_POPUP_CLOSE);
            // Unlike the other events, this one passes the view model and the popup result to a
            // handler instead of a fixed tag.
            _atInternet.RegisterEvent<IDacSpecialSituationsViewModel, BlockingErrorPopupResult>("DacSpecialSituationsPageTracker.blockingErrorPopupClosed",
                OnBlockingErrorPopupClosed);
        }

        internal void OnBlockingErrorPopupClosed(IDacSpecialSituationsViewModel vm, BlockingErrorPopupResult result)
        {
            // An OK result maps to the OK tag, and any other result maps to the Fermer_popup tag.
            var actionTag = result == BlockingErrorPopupResult.OK ? OK_CLOSE_BLOCKING_ERROR_POPUP : DISMISS_BLOCKING_ERROR_POPUP;
            _atInternet.TagAction(actionTag, -1);
        }
    }
}
