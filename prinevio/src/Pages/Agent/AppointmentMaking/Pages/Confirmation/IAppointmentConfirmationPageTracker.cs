/*
 * Tracking hooks for the confirmation page. Launch receives the appointment request, and errors,
 * back, end and calendar are tracked.
 */
using prinevio.Sources.Model.AppointmentMaking.Data;

namespace prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.Confirmation
{
    public interface IAppointmentConfirmationPageTracker
    {
        void PageLaunched(AppointmentRequest appointment);

        void HadError();

        void GoBackClicked();

        void EndClicked();

        void CalendarClicked();
    }
}
