/*
 * Connects the closed-subject page's tracker hooks to the follow analytics facade. Page launch
 * tags the screen and back records the Back exit action. The phone-call hook both records the
 * PhoneCall exit action and notifies a separate phone-call tracker, so one click feeds two
 * trackers.
 */
using System;
using SeldeTo.Analytics.Providers.FollowAnalytics;
using prinevio.Sources.Analytics.Agent.AppointmentMaking.Pages.ClosedSubject.Event;
using prinevio.Sources.Analytics.Event;
using prinevio.Sources.Analytics.PhoneCallExternalApp;

namespace prinevio.Sources.Analytics.Agent.AppointmentMaking.Pages.ClosedSubject
{
    public class FollowClosedSubjectAnalyticsConfigurer : BaseEventAnalyticsConfigurer<IClosedSubjectEvent>
    {
        internal const string SCREEN = "Appel 3949";
        /// <summary>
        /// Receives the notification from OnPhoneCallClicked; the default constructor passes it
        /// through along with a ClosedSubjectEvent factory.
        /// </summary>
        private readonly IPhoneCallExternalAppTracker _phoneCallTracker;

        public FollowClosedSubjectAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics, IPhoneCallExternalAppTracker phoneCallTracker) :
            this(followAnalytics, phoneCallTracker, () => new ClosedSubjectEvent()) { }

        public FollowClosedSubjectAnalyticsConfigurer
            (IFollowAnalyticsFacade followAnalytics,
                IPhoneCallExternalAppTracker phoneCallTracker, 
                Func<IClosedSubjectEvent> eventFactory) : base(followAnalytics, eventFactory, SCREEN)
        {
            _phoneCallTracker = phoneCallTracker;
        }

        protected override void RegisterTracker()
        {
            FollowAnalytics.RegisterScreen("ClosedSubjectPageTracker.pageLaunched", OnPageLaunched);
            FollowAnalytics.RegisterEvent("ClosedSubjectPageTracker.goBackClicked", OnBackClicked);
            FollowAnalytics.RegisterEvent("ClosedSubjectPageTracker.phoneCallClicked", OnPhoneCallClicked);
        }

        internal void OnPageLaunched()
        {
            FollowAnalytics.TagScreen(SCREEN);
        }

        internal void OnBackClicked()
        {
            Event.SetExitAction(ClosedSubjectExitActionType.Back);
        }

        internal void OnPhoneCallClicked()
        {
            // The exit action is set before the phone-call tracker is notified, so the event
            // already carries the PhoneCall label even if that notification throws.
            Event.SetExitAction(ClosedSubjectExitActionType.PhoneCall);
            _phoneCallTracker.PhoneCallExternalAppOpened();
        }
    }
}
