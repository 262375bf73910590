/*
 * Tags one fixed Localytics screen name whenever the launch of the date-and-reason detail page is
 * handled. The constructor stores the facade and then registers HandlePageLaunched under the
 * page-launched key. The handler ignores the view model and always tags JUSTIF_ARRET_RECHERCHE.
 */
using SeldeTo.Analytics;
using SeldeTo.Analytics.Providers.Localytics;

using prinevio.Sources.Pages.StatusUpdate.Detail.DateAndReason;

namespace prinevio.Sources.Analytics.StatusUpdate.Detail.DateAndReason
{
    /// <summary>
    /// Localytics analytics configurer for <see cref="StatusUpdateDateAndReasonDetailViewModel"/>.
    /// </summary>
    public class LocalyticsStatusUpdateDateAndReasonDetailAnalyticsConfigurer
    {
        public const string JUSTIF_ARRET_RECHERCHE = "Actualisation Arrêt recherche";

        private readonly ILocalyticsFacade _facade;

        /// <summary>
        /// Constructor of <see cref="LocalyticsStatusUpdateDateAndReasonDetailAnalyticsConfigurer"/>.
        /// </summary>
        /// <param name="facade">Localytics API's facade.</param>
        public LocalyticsStatusUpdateDateAndReasonDetailAnalyticsConfigurer(ILocalyticsFacade facade)
        {
            _facade = facade;
            // Registration reads _facade, so it has to run after the field is set.
            Initialize();
        }

        /// <summary>
        /// Initialize service.
        /// </summary>
        private void Initialize()
        {
            _facade.RegisterScreen<StatusUpdateDateAndReasonDetailViewModel>("StatusUpdateDateAndReasonDetailPageTracker.pageLaunched",
                                                                             HandlePageLaunched);
        }

        public void HandlePageLaunched(StatusUpdateDateAndReasonDetailViewModel vm)
        {
            // The view model is not read, so every launch produces the same tag.
            _facade.TagScreen(JUSTIF_ARRET_RECHERCHE);
        }
    }
}
