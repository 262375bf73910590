/*
 * Registers the declaration summary validation page with AT Internet. The screen and the three
 * navigation buttons map straight to fixed tags. The blocking error popup goes through a handler
 * instead, which picks a click tag from the popup's result.
 */
using SeldeTo.Analytics.Providers.AtInternet;
using prinevio.Sources.Pages.EnrichedActualization.Summary;
using prinevio.Sources.Services.EnrichedActualization.Popups;

namespace prinevio.Sources.Analytics.EnrichedActualization.Summary
{
    public class XitiDacSummaryConfigurer
    {
        /// <summary>
        /// Screen name with three levels: "DAC", "Validation", "Recapitulatif".
        /// </summary>
        internal static readonly string SUMMARY_SCREEN = Screens.Name("DAC", "Validation", "Recapitulatif");

        /// <summary>
        /// Unlike the steps configurer's tags, these tags are public.
        /// </summary>
        public static readonly ActionTag CLICK_ON_BACK = Tags.Name("DAC", "Validation", "Recapitulatif", "Back")
                                                              .Navigation();
        public static readonly ActionTag CLICK_ON_CONTINUE = Tags.Name("DAC", "Validation", "Recapitulatif", "Valider")
                                                                 .Navigation();
        public static readonly ActionTag CLICK_ON_EDIT = Tags.Name("DAC", "Validation", "Recapitulatif", "Modifier")
                                                             .Navigation();
        /// <summary>
        /// Click tags for the two ways of dismissing the save-error popup; the navigation tags
        /// above are not used here.
        /// </summary>
        public static readonly ActionTag CLICK_ON_OK_ERROR_POPUP = Tags.Name("DAC",
                                                                            "Validation",
                                                                            "Recapitulatif",
                                                                            "Erreur_enreg_OK")
                                                                       .Click();
        public static readonly ActionTag CLICK_ON_CLOSE_ERROR_POPUP = Tags.Name("DAC",
                                                                                "Validation",
                                                                                "Recapitulatif",
                                                                                "Erreur_enreg_Fermer_popup")
                                                                          .Click();

        private const string SUB_SUB_CHAPTER = "Recapitulatif";

        private readonly IAtInternetFacade _atInternet;

        /// <summary>
        /// Registers everything from the constructor, as the steps configurer does.
        /// </summary>
        public XitiDacSummaryConfigurer(IAtInternetFacade atInternet)
        {
            _atInternet = atInternet;
            Initialize();
        }

        private void Initialize()
        {
            _atInternet.RegisterScreen("DacSummaryPageTracker.pageLaunched", SUMMARY_SCREEN);
            _atInternet.RegisterEvent("DacSummaryPageTracker.goBack", CLICK_ON_BACK);
            _atInternet.RegisterEvent("DacSummaryPageTracker.continueClicked", CLICK_ON_CONTINUE);
            _atInternet.RegisterEvent("DacSummaryPageTracker.editClicked", CLICK_ON_EDIT);
            // This key also carries the popup result, so it needs the generic overload with a
            // handler instead of a fixed tag.
            _atInternet.RegisterEvent<IDacSummaryViewModel, BlockingErrorPopupResult>(
                "DacSummaryPageTracker.closedBlockingErrorPopup",
                OnBlockingErrorPopupClosed);
        }

        /// <summary>
        /// Sends the OK tag only for BlockingErrorPopupResult.OK. Any other result value, not just
        /// an explicit close, sends the close-popup tag.
        /// </summary>
        internal void OnBlockingErrorPopupClosed(IDacSummaryViewModel vm, BlockingErrorPopupResult result)
        {
            var tag = (result == BlockingErrorPopupResult.OK) ? CLICK_ON_OK_ERROR_POPUP : CLICK_ON_CLOSE_ERROR_POPUP;
            _atInternet.TagAction(tag, -1);
        }
    }
}
