/*
 * Registers the work-detail page with AT Internet. Its page-launched key maps to one fixed screen
 * name, and its help-button key maps to one navigation action tag. Both mappings are added once
 * from the constructor, after the facade is stored.
 */
using SeldeTo.Analytics.Providers.AtInternet;

namespace prinevio.Sources.Analytics.StatusUpdate.Detail.Work
{
    /// <summary>
    /// Xiti event analytics configurer for StatusUpdate detail work item.
    /// </summary>
    public class XitiStatusUpdateWorkDetailAnalyticsConfigurer
    {
        internal static readonly string AJOUT_PERIODE_TRAVAIL_AC = Screens.Name("Actu_avec_evenement", "Formulaire", "Ajout_periode_travail_AC");

        /// <summary>
        /// This is built when the type loads, so every help click on this page sends this same tag.
        /// </summary>
        internal static readonly ActionTag CLIC_POPUP_AIDE_TRAVAIL_AC = Tags.Name("Actu_avec_evenement", "Formulaire", "Popup_Aide_Travail_AC").Navigation();

        private readonly IAtInternetFacade _facade;

        /// <summary>
        /// Creates a new <see cref="XitiStatusUpdateWorkDetailAnalyticsConfigurer"/>
        /// </summary>
        /// <param name="facade">The AtInternet facade.</param>
        public XitiStatusUpdateWorkDetailAnalyticsConfigurer(IAtInternetFacade facade)
        {
            _facade = facade;
            Initialize();
        }

        private void Initialize()
        {
            _facade.RegisterScreen("StatusUpdateWorkDetailPageTracker.pageLaunched", AJOUT_PERIODE_TRAVAIL_AC);
            _facade.RegisterEvent("StatusUpdateWorkDetailPageTracker.helpButtonClicked", CLIC_POPUP_AIDE_TRAVAIL_AC);
        }
    }
}
