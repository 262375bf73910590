/*
 * Drives a banner that invites the user to log in. The banner is visible exactly while the session
 * is not valid. The constructor subscribes to the session's user-data and expiry events, and both
 * handlers only raise a change notification so the view re-reads that visibility. The command logs
 * a tracking event, opens login and then returns to the root page. Dispose removes the two
 * subscriptions.
 */
using System;
using GalaSoft.MvvmLight;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Pages.Constants;
using prinevio.Sources.Res;
using prinevio.Sources.Services.Authenticated;
using NormeZo.LoggerFacade;
using NormeZo.Utils.Commands;

namespace prinevio.Sources.Pages.Home.ConnectionBar
{
    public class ConnectionBarViewModel : PeViewModelBase, IConnectionBarViewModel, IDisposable
    {
        private ExclusiveCommand _connectionCommand;
        private readonly IHomePageTracker _tracker;
        /// <summary>
        /// Set on the first Dispose call, so later calls do nothing and the handlers are not
        /// removed twice.
        /// </summary>
        private bool _disposed = false;

        public ConnectionBarViewModel(ISessionManager session,
                                      ILoginNavigationService navigationService,
                                      IHomePageTracker tracker) : base(session, navigationService)
        {
            // These delegates hold a reference to this instance, so the session keeps it reachable
            // until Dispose unsubscribes.
            session.UserDataChanged += HandleOnUserLoginChanged;
            session.SessionExpired += HandleOnSessionExpired;
            _tracker = tracker;
        }

        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    if (Session != null)
                    {
                        Session.UserDataChanged -= HandleOnUserLoginChanged;
                        Session.SessionExpired -= HandleOnSessionExpired;

                    }
                }
                _disposed = true;
            }
        }

        private void HandleOnUserLoginChanged(Model.User.IPeUser obj)
        {
            // The handler ignores its argument; visibility is recomputed from the session when the
            // binding reads it.
            RaisePropertyChanged(() => IsBarConnectionVisible);
        }

        private void HandleOnSessionExpired()
        {
            RaisePropertyChanged(() => IsBarConnectionVisible);
        }

        public bool IsBarConnectionVisible => !Session.IsSessionValid();

        public ExclusiveCommand ConnectionCommand
        {
            get
            {
                // Built lazily on the first read and cached, so every later read returns the same
                // command instance.
                return _connectionCommand ?? (_connectionCommand = new ExclusiveCommand(async () =>
                    {
                        // While a session restore is still running, a tap does nothing: nothing is
                        // tracked and no navigation happens.
                        if (!Session.IsRestoringSession())
                        {
                            _tracker.LoginButtonFromBannerClicked(this);

                            await NavigationService.Login(
                                new RedirectAfterLogin(async connectionResult =>
                                {
                                    // The login result is ignored, so the app returns to the root
                                    // page after any completed login.
                                    await NavigationService.GoBackToRoot(true);
                                }));
                        }
                    }));
            }
        }

        public string HomeConnectionBarLabel => AppResources.HomeConnectionBarLabel;
    }
}
