/*
 * Lists the exits of the deaf help screen: going back, declining with No, or picking a magnetic
 * loop or transcription.
 */
using SeldeTo.Analytics.Providers.FollowAnalytics;
using prinevio.Sources.Analytics.Event;

namespace prinevio.Sources.Analytics.Agent.AppointmentMaking.Pages.DeafHelp.Event
{
    public enum DeafHelpExitActionType
    {
        Back,
        No,
        MagneticLoop,
        Transcription
    }
}
