/*
 * Records a screen view for the page that manages the status update calendar. The constructor
 * stores the facade and registers a handler that sends a single fixed tag.
 */
using SeldeTo.Analytics.Providers.Localytics;
using prinevio.Sources.Pages.StatusUpdate.Calendar.ManageMyCalendar;

namespace prinevio.Sources.Analytics.StatusUpdate.Calendar.ManageMyCalendar
{
    public class LocalyticsStatusUpdateManageMyCalendarAnalyticsConfigurer
    {
        public const string CALENDRIER_AJOUT_AGENDA = @"Ajouter à mon agenda";

        private readonly ILocalyticsFacade _facade;

        public LocalyticsStatusUpdateManageMyCalendarAnalyticsConfigurer(ILocalyticsFacade facade)
        {
            _facade = facade;
            // Must follow the field assignment, since Initialize calls _facade; a null facade
            // throws here.
            Initialize();
        }

        void Initialize()
        {
            // The handler is registered under this key for StatusUpdateManageMyCalendarViewModel.
            _facade.RegisterScreen<StatusUpdateManageMyCalendarViewModel>("StatusUpdateManageMyCalendarPageTracker.pageLaunched", HandlePageLaunched);
        }

        public void HandlePageLaunched(StatusUpdateManageMyCalendarViewModel vm)
        {
            // Ignores the view model and always sends "Ajouter à mon agenda".
            _facade.TagScreen(CALENDRIER_AJOUT_AGENDA);
        }
    }
}
