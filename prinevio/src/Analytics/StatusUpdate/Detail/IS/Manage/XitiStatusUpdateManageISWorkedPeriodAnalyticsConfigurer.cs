/*
 * Links the manage-IS-worked-period page's tracker keys to AT Internet. The page-launched key
 * records one fixed screen, and the help-button key records one navigation action tag. The
 * constructor stores the facade and then registers both mappings, so nothing is mapped until an
 * instance exists.
 */
using SeldeTo.Analytics.Providers.AtInternet;

namespace prinevio.Sources.Analytics.StatusUpdate.Detail.IS.Manage
{
    /// <summary>
    /// Xiti event analytics configurer for StatusUpdate detail IS manage worked period item.
    /// </summary>
    public class XitiStatusUpdateManageISWorkedPeriodAnalyticsConfigurer
    {
        internal static readonly string AJOUT_PERIODE_TRAVAIL_IS = Screens.Name("Actu_avec_evenement", "Formulaire", "Ajout_periode_travail_IS");

        internal static readonly ActionTag CLIC_POPUP_AIDE_AJOUT_TRAVAIL_IS = Tags.Name("Actu_avec_evenement", "Formulaire", "Popup_Aide_Ajout_Travail_IS").Navigation();

        private readonly IAtInternetFacade _facade;

        /// <summary>
        /// Creates a new <see cref="XitiStatusUpdateManageISWorkedPeriodAnalyticsConfigurer"/>
        /// </summary>
        /// <param name="facade">The AtInternet facade.</param>
        public XitiStatusUpdateManageISWorkedPeriodAnalyticsConfigurer(IAtInternetFacade facade)
        {
            _facade = facade;
            // This must follow the assignment above, because Initialize dereferences _facade.
            Initialize();
        }

        private void Initialize()
        {
            _facade.RegisterScreen("StatusUpdateManageISWorkedPeriodPageTracker.pageLaunched", AJOUT_PERIODE_TRAVAIL_IS);
            _facade.RegisterEvent("StatusUpdateManageISWorkedPeriodPageTracker.helpButtonClicked", CLIC_POPUP_AIDE_AJOUT_TRAVAIL_IS);
        }
    }
}
