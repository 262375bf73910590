/*
 * Tags one fixed Localytics screen name whenever the launch of the IS worked-list detail page is
 * handled. The constructor stores the facade and then registers HandlePageLaunched under the
 * page-launched key. The handler ignores the view model and always tags RECAP_PERIODE_TRAVAIL_IS.
 */
using SeldeTo.Analytics;
using SeldeTo.Analytics.Providers.Localytics;

using prinevio.Sources.Pages.StatusUpdate.Detail.IS.List;

namespace prinevio.Sources.Analytics.StatusUpdate.Detail.IS.List
{
    /// <summary>
    /// Localytics analytics configurer for <see cref="StatusUpdateISWorkedListDetailViewModel"/>.
    /// </summary>
    public class LocalyticsStatusUpdateISWorkedListDetailAnalyticsConfigurer
    {
        public const string RECAP_PERIODE_TRAVAIL_IS = "Actualisation Liste travail IS";

        private readonly ILocalyticsFacade _facade;

        /// <summary>
        /// Constructor of <see cref="LocalyticsStatusUpdateISWorkedListDetailAnalyticsConfigurer"/>.
        /// </summary>
        /// <param name="facade">Localytics API's facade.</param>
        public LocalyticsStatusUpdateISWorkedListDetailAnalyticsConfigurer(ILocalyticsFacade facade)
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
            _facade.RegisterScreen<StatusUpdateISWorkedListDetailViewModel>("StatusUpdateISWorkedListDetailPageTracker.pageLaunched",
                                                                            HandlePageLaunched);
        }

        public void HandlePageLaunched(StatusUpdateISWorkedListDetailViewModel vm)
        {
            // The view model is not read, so every launch produces the same tag.
            _facade.TagScreen(RECAP_PERIODE_TRAVAIL_IS);
        }
    }
}
