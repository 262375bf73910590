namespace prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.CheckUserContactInfo
{
    public interface ICheckUserContactInfoPageTracker
    {
        void PageLaunched();
        void GoBackClicked();
        void ContinueClicked();
        void UpdateUserContactInfoClicked();
    }
}
