/*
 * Records a screen view for the status update calendar list page. The constructor stores the
 * facade and registers HandlePageLaunched, which sends one constant tag.
 */
using SeldeTo.Analytics.Providers.Localytics;
using prinevio.Sources.Pages.StatusUpdate.Calendar.List;

namespace prinevio.Sources.Analytics.StatusUpdate.Calendar.List
{
    public class LocalyticsStatusUpdateCalendarListAnalyticsConfigurer
    {
        public const string CALENDRIER_LISTE = @"Calendrier d'actualisation";

        private readonly ILocalyticsFacade _facade;

        public LocalyticsStatusUpdateCalendarListAnalyticsConfigurer(ILocalyticsFacade facade)
        {
            _facade = facade;
            // Runs after the assignment because registration uses _facade; a null facade throws
            // here.
            Initialize();
        }

        void Initialize()
        {
            _facade.RegisterScreen<StatusUpdateCalendarListViewModel>("StatusUpdateCalendarListPageTracker.pageLaunched", HandlePageLaunched);
        }

        public void HandlePageLaunched(StatusUpdateCalendarListViewModel vm)
        {
            // Sends the same name every time and ignores the view model.
            _facade.TagScreen(CALENDRIER_LISTE);
        }
    }
}
