using SeldeTo.Analytics.Providers.AtInternet;

namespace prinevio.Sources.Analytics.StatusUpdate.Detail.IS.List
{
    /// <summary>
    /// Xiti event analytics configurer for StatusUpdate detail IS worked list item.
    /// </summary>
    public class XitiStatusUpdateISWorkedListDetailAnalyticsConfigurer
    {
        /// <summary>
        /// Recap list only tags its screen; it has no help popup event.
        /// </summary>
        internal static readonly string RECAP_PERIODE_TRAVAIL_IS = Screens.Name("Actu_avec_evenement", "Formulaire", "Recap_periode_travail_IS");

        private readonly IAtInternetFacade _facade;

        /// <summary>
        /// Creates a new <see cref="XitiStatusUpdateISWorkedListDetailAnalyticsConfigurer"/>.
        /// </summary>
        /// <param name="facade">The AtInternet facade.</param>
        public XitiStatusUpdateISWorkedListDetailAnalyticsConfigurer(IAtInternetFacade facade)
        {
            // Registers in the constructor; creating the instance is what enables the tag.
            _facade = facade;
            Initialize();
        }

        private void Initialize()
        {
            _facade.RegisterScreen("StatusUpdateISWorkedListDetailPageTracker.pageLaunched", RECAP_PERIODE_TRAVAIL_IS);
        }
    }
}
