/*
 * Records a screen view for the status update summary page. Building the object registers
 * HandlePageLaunched with the facade, and that handler sends one fixed tag.
 */
using SeldeTo.Analytics.Providers.Localytics;
using prinevio.Sources.Pages.StatusUpdate.Summary;

namespace prinevio.Sources.Analytics.StatusUpdate.Summary
{
    public class LocalyticsStatusUpdateSummaryAnalyticsConfigurer
    {
        public const string RECAPITULATIF_ACTU_AVEC_EVENEMENT = @"Actualisation 3/4";

        private readonly ILocalyticsFacade _facade;

        public LocalyticsStatusUpdateSummaryAnalyticsConfigurer(ILocalyticsFacade facade)
        {
            _facade = facade;
            // Registration uses _facade, so it runs after the field is set; a null facade throws
            // here.
            Initialize();
        }

        void Initialize()
        {
            _facade.RegisterScreen<StatusUpdateSummaryViewModel>("StatusUpdateSummaryPageTracker.pageLaunched", HandlePageLaunched);
        }

        public void HandlePageLaunched(StatusUpdateSummaryViewModel vm)
        {
            // Sends "Actualisation 3/4" on every call and ignores the view model.
            _facade.TagScreen(RECAPITULATIF_ACTU_AVEC_EVENEMENT);
        }
    }
}
