/*
 * Tags one fixed Localytics screen name whenever the work detail page's launch is handled. The
 * constructor stores the facade and then registers HandlePageLaunched under the page-launched key.
 * The handler ignores the view model and always tags AJOUT_PERIODE_TRAVAIL_AC.
 */
using SeldeTo.Analytics;
using SeldeTo.Analytics.Providers.Localytics;

using prinevio.Sources.Pages.StatusUpdate.Detail.Work;

namespace prinevio.Sources.Analytics.StatusUpdate.Detail.Work
{
    /// <summary>
    /// Localytics analytics configurer for <see cref="StatusUpdateWorkDetailViewModel"/>.
    /// </summary>
    public class LocalyticsStatusUpdateWorkDetailAnalyticsConfigurer
    {
        public const string AJOUT_PERIODE_TRAVAIL_AC = "Actualisation Travail RG";

        private readonly ILocalyticsFacade _facade;

        /// <summary>
        /// Constructor of <see cref="LocalyticsStatusUpdateWorkDetailAnalyticsConfigurer"/>.
        /// </summary>
        /// <param name="facade">Localytics API's facade.</param>
        public LocalyticsStatusUpdateWorkDetailAnalyticsConfigurer(ILocalyticsFacade facade)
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
            _facade.RegisterScreen<StatusUpdateWorkDetailViewModel>("StatusUpdateWorkDetailPageTracker.pageLaunched",
                                                                    HandlePageLaunched);
        }

        public void HandlePageLaunched(StatusUpdateWorkDetailViewModel vm)
        {
            // The view model is not read, so every launch produces the same tag.
            _facade.TagScreen(AJOUT_PERIODE_TRAVAIL_AC);
        }
    }
}
