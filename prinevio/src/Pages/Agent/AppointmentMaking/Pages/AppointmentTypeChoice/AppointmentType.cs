/*
 * Appointment channel; None is zero, so an unset type means no channel chosen.
 */
namespace prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.AppointmentTypeChoice
{
    public enum AppointmentType
    {
        None = 0,
        Phone = 1,
        Agency = 2,
        Visio = 3
    }
}
