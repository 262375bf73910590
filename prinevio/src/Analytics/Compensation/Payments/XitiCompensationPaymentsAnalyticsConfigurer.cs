/*
 * Sends AT Internet tags for the compensation payment history screen and its tax-rate help popup.
 * The constructor stores the facade and registers four handlers. Page launch tags the page name.
 * Opening and closing the popup send click actions, and following the popup's attestations link
 * sends a navigation action. All tag names are built once as static fields from the indemnisation
 * chapter, the "Historique_paiements" subchapter and the popup name.
 */
using System.Diagnostics.CodeAnalysis;
using prinevio.Sources.Pages.Compensation.Payments;
using SeldeTo.Analytics.Providers.AtInternet;

namespace prinevio.Sources.Analytics.Compensation.Payments
{
    [ExcludeFromCodeCoverage]
    public class XitiCompensationPaymentsAnalyticsConfigurer
    {
        private const string SOUS_CHAPITRE = "Historique_paiements";
        private const string POPUP_HELP_TAXRATE = "Popup_aide_taux_prelevement";

        private readonly IAtInternetFacade _facade;

        internal static readonly string INDEMNISATION_PAYMENTS = Screens.Name(AtInternetAnalytics.Chapters.INDEMNISATION, SOUS_CHAPITRE);

        /// <summary>
        /// Opening is tagged at three levels, on the popup name itself. The close and attestations
        /// tags below add a fourth level naming the button.
        /// </summary>
        private static readonly ActionTag CLICK_OPEN_POPUP_HELP_TAXRATE = Tags.Name(AtInternetAnalytics.Chapters.INDEMNISATION, SOUS_CHAPITRE, POPUP_HELP_TAXRATE).Click();
        private static readonly ActionTag CLICK_CLOSE_POPUP_HELP_TAXRATE = Tags.Name(AtInternetAnalytics.Chapters.INDEMNISATION, SOUS_CHAPITRE, POPUP_HELP_TAXRATE, "Bouton_fermer").Click();
        private static readonly ActionTag CLICK_NAVIGATE_TO_ATTESTATIONS_PAGE = Tags.Name(AtInternetAnalytics.Chapters.INDEMNISATION, SOUS_CHAPITRE, POPUP_HELP_TAXRATE, "Bouton_acceder_attestations").Navigation();

        public XitiCompensationPaymentsAnalyticsConfigurer(IAtInternetFacade facade)
        {
            _facade = facade;
            Initialize();
        }

        private void Initialize()
        {
            _facade.RegisterScreen<CompensationPaymentsViewModel>(CompensationPaymentsPageTracker.PageLaunchedKey, HandlePageLaunched);
            _facade.RegisterEvent<CompensationPaymentsViewModel>(CompensationPaymentsPageTracker.TaxRateHelpButtonClickedKey, HandleHelpButtonClicked);
            _facade.RegisterEvent<CompensationPaymentsViewModel>(CompensationPaymentsPageTracker.TaxRateHelpPopupClosedKey, HandleHelpPopupclosed);
            // The same literal key is registered by the FollowAnalytics payments configurer, so
            // one notification reaches both providers.
            _facade.RegisterEvent<CompensationPaymentsViewModel>("CompensationPaymentsPageTracker.popupNavigateToAttestation", HandleNavigatedToAttestationsPage);
        }

        public void HandlePageLaunched(CompensationPaymentsViewModel vm)
        {
            _facade.TagPage(INDEMNISATION_PAYMENTS);
        }

        private void HandleHelpButtonClicked(CompensationPaymentsViewModel vm)
        {
            _facade.TagAction(CLICK_OPEN_POPUP_HELP_TAXRATE);
        }

        private void HandleHelpPopupclosed(CompensationPaymentsViewModel vm)
        {
            _facade.TagAction(CLICK_CLOSE_POPUP_HELP_TAXRATE);
        }

        private void HandleNavigatedToAttestationsPage(CompensationPaymentsViewModel vm)
        {
            _facade.TagAction(CLICK_NAVIGATE_TO_ATTESTATIONS_PAGE);
        }
    }
}
