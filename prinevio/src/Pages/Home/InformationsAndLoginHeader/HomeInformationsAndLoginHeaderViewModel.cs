/*
 * Drives the home page header, which shows either the logged-in user's information or a default
 * title, plus login and informations-page buttons. HomeTitle and IsVisibleLoginInformations are
 * not stored; they are computed on each read from the session and from LoginInformationsText.
 * Because of that, every hook below (appearing, login change, user info change, session expiry)
 * first lets the base class run and then re-raises change notifications for both, so bindings read
 * them again. The two commands are built lazily on first access and cached, and each reports the
 * tap to the home page tracker before navigating.
 */
using System;
using System.Windows.Input;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Res;
using prinevio.Sources.Services.Authenticated;
using NormeZo.Utils.Commands;

namespace prinevio.Sources.Pages.Home.InformationsAndLoginHeader
{
    public class HomeInformationsAndLoginHeaderViewModel : PeViewModelBase, IHomeInformationsAndLoginHeaderViewModel
    {
        private readonly IHomePageTracker _tracker;
        /// <summary>
        /// Typed as ILoginNavigationService so the login command can call Login and GoBackToRoot on
        /// it, while the informations command goes through the base NavigationService property
        /// instead.
        /// </summary>
        private readonly ILoginNavigationService _navigationService;

        public HomeInformationsAndLoginHeaderViewModel(IHomePageTracker tracker, ISessionManager session, ILoginNavigationService navigationService) : base(session, navigationService)
        {
            _tracker = tracker;
            _navigationService = navigationService;
        }

        public override void OnAppearing()
        {
            base.OnAppearing();
            RaisePropertyChanged(() => IsVisibleLoginInformations);
            RaisePropertyChanged(() => HomeTitle);
        }

        protected override void UpdateScreenAfterLoginChanged()
        {
            base.UpdateScreenAfterLoginChanged();
            RaisePropertyChanged(() => IsVisibleLoginInformations);
            RaisePropertyChanged(() => HomeTitle);
        }

        protected override void UpdateScreenAfterUserInfoChanged()
        {
            base.UpdateScreenAfterUserInfoChanged();
            RaisePropertyChanged(() => IsVisibleLoginInformations);
            RaisePropertyChanged(() => HomeTitle);
        }

        protected override void UpdateScreenAfterSessionExpired()
        {
            base.UpdateScreenAfterSessionExpired();
            RaisePropertyChanged(() => IsVisibleLoginInformations);
            RaisePropertyChanged(() => HomeTitle);
        }

        /// <summary>
        /// Falls back to the resource title whenever LoginInformationsText is null, empty or only
        /// whitespace.
        /// </summary>
        public virtual string HomeTitle => !string.IsNullOrWhiteSpace(LoginInformationsText) ? LoginInformationsText : AppResources.HomeTitleLabel;

        public bool IsVisibleLoginInformations => Session.IsSessionValid();

        #region Login

        private ExclusiveCommand _logInCommand;
        /// <summary>
        /// A tap while the session is still being restored does nothing and is not tracked. After
        /// login, the redirect callback returns to the root page whatever result it receives.
        /// </summary>
        public ExclusiveCommand LogInCommand => _logInCommand ?? (_logInCommand = new ExclusiveCommand(async () =>
                                                    {
                                                        if (Session.IsRestoringSession())
                                                            return;

                                                        _tracker.LoginButtonClicked(this);

                                                        await _navigationService.Login(
                                                            new RedirectAfterLogin(async (result) =>
                                                            {
                                                                await _navigationService.GoBackToRoot(true);
                                                                return;
                                                            })
                                                        );

                                                    }, "default"));

        #endregion

        #region Navigation  

        private ExclusiveCommand _goToInformationsPageCommand;
        public virtual ICommand GoToInformationsPageCommand => _goToInformationsPageCommand ?? (_goToInformationsPageCommand = new ExclusiveCommand(async () =>
                                                    {
                                                        _tracker.InformationsButtonClicked(this);

                                                        // Array.Empty reuses one shared empty argument array
                                                        // instead of allocating a new one per tap.
                                                        await NavigationService.NavigateTo("InformationsPage", true, false, Array.Empty<object>());

                                                    }, "default"));     

        #endregion  
    }
}
