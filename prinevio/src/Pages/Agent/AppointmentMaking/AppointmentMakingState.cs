/*
 * Display states of appointment making; NotVisible comes first, so it is the default.
 */
namespace prinevio.Sources.Pages.Agent.AppointmentMaking
{
    public enum AppointmentMakingState
    {
        NotVisible,
        NeedToUpdateContactInfo,
        EmptyAppointmentList,
        AppointmentList
    }
}
