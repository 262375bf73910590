/*
 * Lists the two ways to leave the closed subject screen in the appointment flow: going back or
 * placing a phone call.
 */
using SeldeTo.Analytics.Providers.FollowAnalytics;
using prinevio.Sources.Analytics.Event;
using AppointmentAnalyticsConstants = prinevio.Sources.Analytics.Constants.FollowAnalyticsConstants;

namespace prinevio.Sources.Analytics.Agent.AppointmentMaking.Pages.ClosedSubject.Event
{
    public enum ClosedSubjectExitActionType
    {
        Back,
        PhoneCall
    }
}
