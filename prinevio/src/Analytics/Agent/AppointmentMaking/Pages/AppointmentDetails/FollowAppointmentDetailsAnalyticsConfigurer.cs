/*
 * Connects the appointment-details page tracker's named notifications to the appointment-details
 * analytics event. RegisterTracker binds each string key to a handler, and each handler changes
 * the current Event: it sets an exit action, sets the calendar flag or records cancellation
 * progress. The pageLaunched handler gets the AppointmentType and calls InitializeEvent, so it has
 * to run before the other handlers or their changes are reset. The navigate-to-agency click is
 * also reported to the map external-app tracker.
 */
using SeldeTo.Analytics.Providers.FollowAnalytics;

using prinevio.Sources.Analytics.Agent.AppointmentMaking.Pages.AppointmentDetails.Event;
using prinevio.Sources.Analytics.Event;
using prinevio.Sources.Analytics.MapExternalApp;
using prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.AppointmentTypeChoice;

namespace prinevio.Sources.Analytics.Agent.AppointmentMaking.Pages.AppointmentDetails
{
    public class FollowAppointmentDetailsAnalyticsConfigurer : BaseEventAnalyticsConfigurer<IAppointmentDetailsEvent>
    {
        private readonly IMapExternalAppTracker _mapExternalAppTracker;

        internal const string SCREEN = "Detail RDV pris";

        /// <summary>
        /// Default constructor. It calls the other one with a factory that creates
        /// AppointmentDetailsEvent.
        /// </summary>
        public FollowAppointmentDetailsAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics,
            IMapExternalAppTracker mapExternalAppTracker)
            : this(followAnalytics, mapExternalAppTracker,
                () => new AppointmentDetailsEvent())
        {
        }

        /// <summary>
        /// The factory and SCREEN go to the base class, which provides Event. Callers can pass
        /// another IAppointmentDetailsEvent factory.
        /// </summary>
        public FollowAppointmentDetailsAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics,
            IMapExternalAppTracker mapExternalAppTracker,
            System.Func<IAppointmentDetailsEvent> eventFactory)
            : base(followAnalytics, eventFactory, SCREEN)
        {
            _mapExternalAppTracker = mapExternalAppTracker;
        }

        /// <summary>
        /// The base registration runs first. The keys must match the names the page tracker sends;
        /// the Xiti configurer uses the same keys for the same page.
        /// </summary>
        protected override void RegisterTracker()
        {
            base.RegisterTracker();

            FollowAnalytics
                .RegisterScreen<AppointmentType>("AppointmentDetailsPageTracker.pageLaunched",
                    OnPageLaunched);
            FollowAnalytics.RegisterEvent("AppointmentDetailsPageTracker.goBackClicked",
                OnBackClicked);
            FollowAnalytics.RegisterEvent("AppointmentDetailsPageTracker.navigateToAgencyClicked",
                OnNavigateToAgencyClicked);
            FollowAnalytics.RegisterEvent(
                "AppointmentDetailsPageTracker.addAppointmentToCalendarClicked",
                OnAddAppointmentToCalendarClicked);
            FollowAnalytics.RegisterEvent("AppointmentDetailsPageTracker.cancelAppointmentClicked",
                OnCancelAppointmentClicked);
            FollowAnalytics.RegisterEvent("AppointmentDetailsPageTracker.downloadPdfClicked",
                OnDownloadPdfClicked);
            FollowAnalytics.RegisterEvent("AppointmentDetailsPageTracker.openVisioClicked",
                OnOpenVisioClicked);
            FollowAnalytics.RegisterEvent<string>("AppointmentDetailsPageTracker.selectedAppointmentCancelReason",
                OnCancelReasonSelected);
            FollowAnalytics.RegisterEvent<bool>("AppointmentDetailsPageTracker.appointmentCancellationEnded",
                OnAppointmentCancellationEnded);
        }

        /// <summary>
        /// Tags the screen, then resets the event with the launched appointment type. Updates made
        /// before this call are lost.
        /// </summary>
        internal void OnPageLaunched(AppointmentType appointmentType)
        {
            FollowAnalytics.TagScreen(SCREEN);
            Event.InitializeEvent(appointmentType);
        }

        internal void OnBackClicked()
        {
            Event.SetExitAction(AppointmentDetailsExitActionType.Back);
        }

        /// <summary>
        /// Does two things: sets the exit action and notifies the map external-app tracker.
        /// </summary>
        internal void OnNavigateToAgencyClicked()
        {
            Event.SetExitAction(AppointmentDetailsExitActionType.NavigateToAgency);
            _mapExternalAppTracker.MapExternalAppOpened();
        }

        /// <summary>
        /// Sets both the exit action and the calendar attribute, so the event records the click
        /// even if another exit action replaces this one later.
        /// </summary>
        internal void OnAddAppointmentToCalendarClicked()
        {
            Event.SetExitAction(AppointmentDetailsExitActionType.AddAppointmentToCalendar);
            Event.UpdateHasAddToCalendar(true);
        }

        internal void OnDownloadPdfClicked()
        {
            Event.SetExitAction(AppointmentDetailsExitActionType.DownloadPdf);
        }

        internal void OnOpenVisioClicked()
        {
            Event.SetExitAction(AppointmentDetailsExitActionType.OpenVisio);
        }

        /// <summary>
        /// Only marks that cancel was clicked and leaves the exit action unchanged. The reason and
        /// the result arrive later through the two handlers below.
        /// </summary>
        internal void OnCancelAppointmentClicked()
        {
            Event.MarkAppointmentIsCancelled();
        }

        internal void OnCancelReasonSelected(string cancelReason)
        {
            Event.UpdateCancelReason(cancelReason);
        }

        /// <summary>
        /// Every result is passed on. The event decides which one to keep: once true, it stays
        /// true.
        /// </summary>
        internal void OnAppointmentCancellationEnded(bool withError)
        {
            Event.UpdateAppointmentCancelResult(withError);
        }
    }
}
