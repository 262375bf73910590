/*
 * Tags one fixed Localytics screen name whenever the launch of the page that manages an IS worked
 * period is handled. The constructor stores the facade and then registers HandlePageLaunched under
 * the page-launched key. The handler ignores the view model and always tags
 * AJOUT_PERIODE_TRAVAIL_IS.
 */
using SeldeTo.Analytics;
using SeldeTo.Analytics.Providers.Localytics;

using prinevio.Sources.Pages.StatusUpdate.Detail.IS.Manage;

namespace prinevio.Sources.Analytics.StatusUpdate.Detail.IS.Manage
{
    /// <summary>
    /// Localytics analytics configurer for <see cref="StatusUpdateManageISWorkedPeriodViewModel"/>.
    /// </summary>
    public class LocalyticsStatusUpdateManageISWorkedPeriodAnalyticsConfigurer
    {
        public const string AJOUT_PERIODE_TRAVAIL_IS = "Actualisation Travail IS";

        private readonly ILocalyticsFacade _facade;

        /// <summary>
        /// Constructor of <see cref="LocalyticsStatusUpdateManageISWorkedPeriodAnalyticsConfigurer"/>.
        /// </summary>
        /// <param name="facade">Localytics API's facade.</param>
        public LocalyticsStatusUpdateManageISWorkedPeriodAnalyticsConfigurer(ILocalyticsFacade facade)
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
            _facade.RegisterScreen<StatusUpdateManageISWorkedPeriodViewModel>("StatusUpdateManageISWorkedPeriodPageTracker.pageLaunched",
                                                              HandlePageLaunched);
        }

        public void HandlePageLaunched(StatusUpdateManageISWorkedPeriodViewModel vm)
        {
            // The view model is not read, so every launch produces the same tag.
            _facade.TagScreen(AJOUT_PERIODE_TRAVAIL_IS);
        }
    }
}
