/*
 * Closed subject view model with a reminder message and a flag for whether a call can be made.
 */
namespace prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.ClosedSubject
{
    public interface IClosedSubjectViewModel : IPeViewModelBase
    {
        string ReminderIdMessage { get; }

        bool CanMakePhoneCall { get; }

        void Init();
    }
}
