/*
 * View model for the unmanaged-users page: it picks a message by the current user's type, records
 * launch and back-button analytics through the tracker, and on going back returns to the home
 * page, then runs the exit action stored by Init.
 */
using System;
using System.Threading.Tasks;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Model.User.Enum;
using prinevio.Sources.Res;
using prinevio.Sources.Services.Authenticated;
using NormeZo.Utils.Converters;

namespace prinevio.Sources.Pages.Login.Valteren.UnmanagedUserType
{
  public class UnmanagedUsersPageViewModel : SpecificPopulationViewModelBase
  {
    private readonly Mapper<UserType, string> _messageResourceMapper;

    private Action _exitAction;
    private readonly ISessionManager _sessionManager;
    private readonly IUnmanagedUsersPageTracker _tracker;

    public UnmanagedUsersPageViewModel(
      ISessionManager session, 
      ILoginNavigationService navigationService,
      IUnmanagedUsersPageTracker tracker) : base(session, navigationService)
    {
      // Types not listed here get the default message through the fallback in UserTypeMessage.
      _messageResourceMapper = new Mapper<UserType, string>
      {
        { UserType.UNKNOWN, AppResources.UnmanagedUsersDefaultMessage },
        { UserType.BADLY_LOGGED, AppResources.UnmanagedUsersMessageForBadlyLogged },
        { UserType.BADLY_LOGGED_DE_IN_TRANSFER, AppResources.UnmanagedUsersMessageForBadlyLoggedDE_InTransfer }
      };

      _sessionManager = session;
      _tracker = tracker;
    }

    public override void OnAppearing()
    {
      base.OnAppearing();

      _tracker.PageLaunched(this);
    }

    public void Init(Action exitAction)
    {
      _exitAction = exitAction;
    }

    public override async Task GoBack()
    {
      _tracker.GoBackButtonClicked(this);

      await NavigationService.RemovePreviousPagesTo("HomePage", false);

      // Runs only after the navigation above has completed.
      _exitAction?.Invoke();
    }

    /// <summary>
    /// A missing session, user or user info falls back to default(UserType), and a type with no
    /// entry gets the default message; for example, BADLY_LOGGED selects the badly-logged text.
    /// </summary>
    public override string UserTypeMessage =>
      _messageResourceMapper.ToOrDefault(
        _sessionManager?.CurrentUser?.UserInfo?.UserType ?? default(UserType),
        AppResources.UnmanagedUsersDefaultMessage);

    public override string GoBackCommandDomain => "loginCommandDomain";
  }
}
