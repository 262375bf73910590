/*
 * Tracking hooks for the closed subject page, including the phone call button.
 */
namespace prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.ClosedSubject
{
    public interface IClosedSubjectPageTracker
    {
        void PageLaunched();
        void GoBackClicked();
        void PhoneCallClicked();
    }
}
