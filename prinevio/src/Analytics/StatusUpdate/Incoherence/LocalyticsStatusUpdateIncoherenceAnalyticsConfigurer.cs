/*
 * Records a screen view for the status update incoherence page. The constructor registers
 * HandlePageLaunched with the facade, and the handler always sends the same tag.
 */
using SeldeTo.Analytics.Providers.Localytics;
using prinevio.Sources.Pages.StatusUpdate.Incoherence;

namespace prinevio.Sources.Analytics.StatusUpdate.Incoherence
{
    public class LocalyticsStatusUpdateIncoherenceAnalyticsConfigurer
    {
        public const string INCOHERENCES = @"Actualisation 3/4 Incohérence";

        private readonly ILocalyticsFacade _facade;

        public LocalyticsStatusUpdateIncoherenceAnalyticsConfigurer(ILocalyticsFacade facade)
        {
            _facade = facade;
            // Called after _facade is set, because it needs the facade; a null facade throws here.
            Initialize();
        }

        void Initialize()
        {
            _facade.RegisterScreen<StatusUpdateIncoherenceViewModel>("StatusUpdateIncoherencePageTracker.pageLaunched", HandlePageLaunched);
        }

        public void HandlePageLaunched(StatusUpdateIncoherenceViewModel vm)
        {
            // The view model is unused, so each call sends "Actualisation 3/4 Incohérence".
            _facade.TagScreen(INCOHERENCES);
        }
    }
}
