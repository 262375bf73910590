/*
 * Tracking hooks for the unmanaged users page's launch and back button, each given its view model.
 */
namespace prinevio.Sources.Pages.Login.Valteren.UnmanagedUserType
{
    public interface IUnmanagedUsersPageTracker
    {
        void PageLaunched(UnmanagedUsersPageViewModel vm);
        void GoBackButtonClicked(UnmanagedUsersPageViewModel vm);
    }
}
