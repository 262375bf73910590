/*
 * Lists the ways to leave the contact information check screen: going back, continuing, or
 * updating the contact information.
 */
using SeldeTo.Analytics.Providers.FollowAnalytics;
using prinevio.Sources.Analytics.Event;

namespace prinevio.Sources.Analytics.Agent.AppointmentMaking.Pages.CheckUserContactInfo.Event
{
    public enum CheckUserContactInfoExitActionType
    {
        Back,
        Continue,
        UpdateContactInfo
    }
}
