/*
 * Lists the two ways to leave the appointment comment screen: going back or validating.
 */
using SeldeTo.Analytics.Providers.FollowAnalytics;
using prinevio.Sources.Analytics.Event;

namespace prinevio.Sources.Analytics.Agent.AppointmentMaking.Pages.CommentAppointment.Event
{
    public enum CommentAppointmentExitActionType
    {
        Back,
        Validate
    }
}
