/*
 * View model for checking contact info; it adds only an Init call.
 */
namespace prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.CheckUserContactInfo
{
    public interface ICheckUserContactInfoViewModel : IPeViewModelBase
    {
        void Init();
    }
}
