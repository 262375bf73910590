/*
 * Subjects view model with Init and an Android back button handler.
 */
namespace prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.Subjects
{
    public interface ISubjectsViewModel : IPeViewModelBase
    {
        void Init();

        bool OnAndroidBackButtonPressed();
    }
}
