/*
 * View-model base that keeps a page in step with the session's logged-in user. The constructor
 * subscribes to the session's user-change and expiry events and to the current user's
 * PropertyChanged, and Cleanup detaches the same handlers. When the session reports a login
 * change, the PropertyChanged subscription moves from the old user object to the new one. User
 * property changes are routed by name to overridable update hooks, and the string-based change
 * notification is dispatched to the main thread.
 */
using SeldeTo.Core.Component.Navigation;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Model.User; 
using prinevio.Sources.Model.User.Enum;
using prinevio.Sources.Res;
using prinevio.Sources.Services.Authenticated;
using System;
using NormeZo.CrossDevice;

namespace prinevio.Sources.Pages
{
    public class PeViewModelBase : PePageViewModel<ILoginNavigationService>, IPeViewModelBase
    {
        /// <summary>
        /// Tracks the exact user object this instance is subscribed to, kept apart from
        /// Session.CurrentUser so the handler can still be detached from the old object after the
        /// session switches users.
        /// </summary>
        private IPeUser _currentUser = null;

        public PeViewModelBase(ISessionManager session, ILoginNavigationService navigationService) : base(navigationService)
        {
            Session = session;
            // Follow property changes of a user who is already logged in when the screen is built.
            _currentUser = Session.CurrentUser;
            if (_currentUser != null)
            {
                _currentUser.PropertyChanged += OnUserPropertyChanged;
            }
            Session.UserDataChanged += OnUserLoginChanged;
            Session.SessionExpired += UpdateScreenAfterSessionExpired;
        }

        public ISessionManager Session { get; private set; } 
        
        public IPeUser User
        {
            get
            {
                return Session.CurrentUser;
            }
        }

        /// <summary>
        /// Must run when the page is discarded; otherwise the session's event lists keep this view
        /// model reachable and its handlers keep firing.
        /// </summary>
        public override void Cleanup()
        {
            base.Cleanup();
            if (_currentUser != null)
            {
                _currentUser.PropertyChanged -= OnUserPropertyChanged;
            }
            Session.UserDataChanged -= OnUserLoginChanged;
            Session.SessionExpired -= UpdateScreenAfterSessionExpired;
        }

        /// <summary>
        /// The user argument is not used; the session's current user is read instead, and a null
        /// one clears the field so LoginInformationsText turns empty.
        /// </summary>
        private void OnUserLoginChanged(IPeUser user)
        {
            if (Session.CurrentUser != null)
            {
                if (_currentUser != null)
                {
                    // Detaching first keeps one handler per user object, so a repeated notice for
                    // the same user does not double the callbacks.
                    _currentUser.PropertyChanged -= OnUserPropertyChanged;
                }
                _currentUser = Session.CurrentUser;
                _currentUser.PropertyChanged += OnUserPropertyChanged;
            } else
            {
                _currentUser = null;
            }
            UpdateScreenAfterLoginChanged();
        }

        protected virtual void OnUserPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs args)
        {
            // Names are compared exactly and case-sensitively; any other property name is ignored.
            if (args.PropertyName.Equals("UserInfo"))
            {
                UpdateScreenAfterUserInfoChanged();
            } else if (args.PropertyName.Equals("StatusInfo"))
            {
                UpdateScreenAfterStatusInfoChanged();
            } else if (args.PropertyName.Equals("IsPendingRefresh"))
            {
                UpdateScreenAfterIsPendingRefreshChanged();
            }
        }

        protected virtual void UpdateScreenAfterUserInfoChanged()
        {
            RaisePropertyChanged(() => LoginInformationsText);
        }

        protected virtual void UpdateScreenAfterStatusInfoChanged()
        {
            // To be implemented by derived classes
        }

        protected virtual void UpdateScreenAfterIsPendingRefreshChanged()
        {
            // To be implemented by derived classes
        }

        protected virtual void UpdateScreenAfterLoginChanged()
        {
            RaisePropertyChanged(() => LoginInformationsText);
            RaisePropertyChanged(() => IsLoggedIn);
        }

        protected virtual void UpdateScreenAfterSessionExpired()
        {
            RaisePropertyChanged(() => LoginInformationsText);
            RaisePropertyChanged(() => IsLoggedIn);
        }

        public string LoginInformationsText
        {
            get
            {
                // A civility other than MALE or FEMALE leaves the title empty, and Trim removes
                // surrounding whitespace the format may leave around it.
                string civilityTitle = string.Empty;
                if (_currentUser != null && _currentUser.UserInfo != null)
                {
                    if (_currentUser.UserInfo.Civility == Gender.MALE)
                    {
                        civilityTitle = AppResources.CivilityMaleShortLabel;
                    }
                    else if (_currentUser.UserInfo.Civility == Gender.FEMALE)
                    {
                        civilityTitle = AppResources.CivilityFemaleShortLabel;
                    }
                    return string.Format(AppResources.HomeLoginInformationsFormat, civilityTitle, _currentUser.UserInfo.FirstName, _currentUser.UserInfo.Name).Trim();
                } else
                {
                    return string.Empty;
                }
            }
        }

        public virtual bool IsLoggedIn
        {
            get
            {
                // A valid session whose user has no UserInfo yet still counts as logged out.
                return Session != null && Session.IsSessionValid() && Session.CurrentUser?.UserInfo != null;
            }
        }


        public virtual bool IsUserPendingRefresh
        {
            get
            {
                // With the base IsLoggedIn, the check guarantees CurrentUser is non-null before
                // IsPendingRefresh is read.
                return this.IsLoggedIn && this.Session.CurrentUser.IsPendingRefresh;
            }
        }

        public override void RaisePropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            // Runs the base notification on the main thread whatever thread the session event was
            // raised on.
            MainThread.Invoke(() => base.RaisePropertyChanged(propertyName));
        }
    }
}
