/*
 * Tracking hooks for the removed users page's launch, website button and back button, each taking
 * the page view model.
 */
namespace prinevio.Sources.Pages.Login.Valteren.UnmanagedUserType
{
    public interface IRemovedUsersPageTracker
    {
        void PageLaunched(RemovedUsersPageViewModel vm);
        void WebSiteButtonClicked(RemovedUsersPageViewModel vm);
        void GoBackButtonClicked(RemovedUsersPageViewModel vm);
    }
}
