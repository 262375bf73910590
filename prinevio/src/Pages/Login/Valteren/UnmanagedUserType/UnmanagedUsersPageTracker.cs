/*
 * Reports analytics for the unmanaged-users page through an injected proxy: page launches go out
 * as screen views and back-button clicks as events, each sent with its fixed key and the view
 * model.
 */
using SeldeTo.Analytics;

namespace prinevio.Sources.Pages.Login.Valteren.UnmanagedUserType
{
  public class UnmanagedUsersPageTracker : IUnmanagedUsersPageTracker
  {
    public const string PageLaunchedKey      = "UnmanagedUsersPageTracker.pageLaunched";
    public const string GoBackButtonClickedKey = "UnmanagedUsersPageTracker.goBackButtonClicked";

    private readonly IAnalyticsProxy _proxy;

    public UnmanagedUsersPageTracker(IAnalyticsProxy proxy)
    {
      _proxy = proxy;
    }

    public virtual void PageLaunched(UnmanagedUsersPageViewModel vm)
    {
      _proxy.Screen(PageLaunchedKey, vm);
    }

    public virtual void GoBackButtonClicked(UnmanagedUsersPageViewModel vm)
    {
      _proxy.Event(GoBackButtonClickedKey, vm);
    }
  }
}
