/*
 * Maps two tracker keys of the date-and-reason detail page to AT Internet tags. Launching the page
 * records one fixed screen name, and clicking help records one navigation action tag. The
 * constructor adds both mappings once, to the facade it receives.
 */
using SeldeTo.Analytics.Providers.AtInternet;

namespace prinevio.Sources.Analytics.StatusUpdate.Detail.DateAndReason
{
    /// <summary>
    /// Xiti event analytics configurer for StatusUpdate detail date and reason items.
    /// </summary>
    public class XitiStatusUpdateDateAndReasonDetailAnalyticsConfigurer
    {
        /// <summary>
        /// This screen name is built once from three path segments and sent unchanged on every
        /// launch of the page.
        /// </summary>
        internal static readonly string JUSTIF_ARRET_RECHERCHE = Screens.Name("Actu_avec_evenement", "Formulaire", "Justif_arret_recherche");

        internal static readonly ActionTag CLIC_POPUP_AIDE_JUSTIFICATION_ARRET_RECHERCHE = Tags.Name("Actu_avec_evenement", "Formulaire", "Popup_Aide_Justification_arret_recherche").Navigation();

        private readonly IAtInternetFacade _facade;

        /// <summary>
        /// Creates a new <see cref="XitiStatusUpdateDateAndReasonDetailAnalyticsConfigurer"/>.
        /// </summary>
        /// <param name="facade">The AtInternet facade.</param>
        public XitiStatusUpdateDateAndReasonDetailAnalyticsConfigurer(IAtInternetFacade facade)
        {
            _facade = facade;
            // Initialize must run after _facade is assigned, because it calls methods on that
            // field.
            Initialize();
        }

        private void Initialize()
        {
            _facade.RegisterScreen("StatusUpdateDateAndReasonDetailPageTracker.pageLaunched", JUSTIF_ARRET_RECHERCHE);
            _facade.RegisterEvent("StatusUpdateDateAndReasonDetailPageTracker.helpButtonClicked", CLIC_POPUP_AIDE_JUSTIFICATION_ARRET_RECHERCHE);
        }
    }
}
