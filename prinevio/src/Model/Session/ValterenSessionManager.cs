/*
 * Coordinates the Valteren login lifecycle: it chooses how to connect (the account-choice page, a
 * restore from a stored account, or a full login), restores the session and user at startup, loads
 * user data, and locks or clears the session. It listens to OAuth2 session changes and expiry and
 * to connection-state changes, and turns them into its own events while keeping the stored account
 * in step. A single-slot SemaphoreSlim serializes LoadUserData, Logout and LockSession. The
 * private helpers they call do not take it, and since SemaphoreSlim is not reentrant, awaiting one
 * of these public methods while another holds the slot would wait forever. Subscriptions made in
 * the constructor are removed in Dispose.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using SeldeTo.Connect;
using SeldeTo.Connect.Services;
using prinevio.Sources.Model.User;
using prinevio.Sources.Model.User.Enum;
using prinevio.Sources.Pages.Login.Valteren;
using prinevio.Sources.Services.Auth.Account;
using prinevio.Sources.Services.LoginValteren;
using prinevio.Sources.Services.Session.Popups;
using NormeZo.CrossDevice;
using NormeZo.Forms.Extras.Navigations;
using NormeZo.LoggerFacade;
using NormeZo.Net.OAuth2;

namespace prinevio.Sources.Model.Session
{
    public class ValterenSessionManager : IValterenSessionManager, IInnerSessionManager, IDisposable
    {
        private static readonly ILogger Logger = Log.ForContext<ValterenSessionManager>();

        public event EventHandler<ConnectionChangedEventArgs> ConnectionChanged;
        public event EventHandler UnmanagedUserDetected;
        /// <summary>
        /// These three events start with an empty handler, so they are never null and can be raised
        /// directly without a null check.
        /// </summary>
        public event Action<IPeUser> UserDataChanged = user => { };
        public event Action SessionExpired = () => { };
        public event Action LoginSucceeded = () => { };

        /// <summary>
        /// Reads the subject claim of the current ID token; a null anywhere in the chain yields
        /// string.Empty instead of null.
        /// </summary>
        public string CurrentValterenUniqueId => _oauth2SessionManager.CurrentSession?.IdToken?.Info?.Claim?.Sub ?? string.Empty;

        public IPeUser CurrentUser => _userLoader.User;

        private readonly IValterenConnectionExecutor _connectionExecutor;
        private readonly IConnectionStateManager _connectionStateManager;
        private readonly IOAuth2SessionManager _oauth2SessionManager;
        private readonly IValterenUserLoader _userLoader;
        private readonly INavigationService _navigationService;
        private readonly ISessionCheckStrategy _sessionCheckStrategy;
        private readonly IAccountService _accountService;
        private readonly ISessionPopupService _popupService;
        /// <summary>
        /// Holds the last user announced after a connection change or restore;
        /// HandleOnConnectionChanged compares its UniqueId with the current uid to decide whether
        /// LoginSucceeded fires.
        /// </summary>
        internal IPeUser _oldUser;

        /// <summary>
        /// One permit, so at most one of LoadUserData, Logout or LockSession runs at a time.
        /// </summary>
        private readonly SemaphoreSlim _mutex = new SemaphoreSlim(1, 1);
        private bool _disposed;

        public ValterenSessionManager(
            IValterenConnectionExecutor connectionExecutor,
            IConnectionStateManager connectionStateManager,
            IOAuth2SessionManager oauth2SessionManager,
            IValterenUserLoader userLoader,
            INavigationService navigationService,
            ISessionCheckStrategy sessionCheckStrategy,
            IAccountService accountService,
            ISessionPopupService popupService)
        {
            _connectionExecutor = connectionExecutor;
            _connectionStateManager = connectionStateManager;
            _oauth2SessionManager = oauth2SessionManager;
            _userLoader = userLoader;
            _navigationService = navigationService;
            _sessionCheckStrategy = sessionCheckStrategy;
            _accountService = accountService;
            _popupService = popupService;

            // Handlers are attached here and detached only in Dispose; until then the OAuth2 and
            // connection managers keep this instance reachable through them.
            _oauth2SessionManager.SessionChanged += HandleOnSessionChanged;
            _oauth2SessionManager.SessionExpired += HandleOnSessionExpired;
            _connectionStateManager.ConnectionChanged += HandleOnConnectionChanged;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // The flag makes repeated Dispose calls no-ops, so handlers are unsubscribed only
            // once.
            if (!_disposed)
            {
                if (disposing)
                {
                    _oauth2SessionManager.SessionChanged -= HandleOnSessionChanged;
                    _oauth2SessionManager.SessionExpired -= HandleOnSessionExpired;
                    _connectionStateManager.ConnectionChanged -= HandleOnConnectionChanged;
                }
                _disposed = true;
            }
        }

        public bool IsSessionValid()
        {
            // Connection alone is not enough: CurrentUser must also be non-null and the loader
            // must report IsLoaded.
            return _sessionCheckStrategy.IsSessionValid() && CurrentUser != null && _userLoader.IsLoaded;
        }

        public Task CheckSession()
        {
            return _sessionCheckStrategy.CheckSession();
        }

        public void ForceResetUser() => _userLoader.Invalidate();

        public async Task<ConnectionResult> Connect(Func<ConnectionResult, Task> endConnectionHandler = null)
        {
            // The method is chosen before any connection work; a value other than restore or full
            // login becomes CANCELLED.
            var connectionMethod = await SelectConnectionMethod();
            return await PerformConnectionMethod(connectionMethod, endConnectionHandler);
        }

        internal async Task<ValterenConnectionMethod> SelectConnectionMethod()
        {
            // Order matters: a named stored account opens the choice page, an unnamed stored
            // account is restored silently, and no stored account means a full login.
            if (_accountService.HasNamedStoredAccount())
            {
                return await AskUserAccountChoice();
            }
            else if (_accountService.HasStoredAccount())
            {
                return ValterenConnectionMethod.RestoreSessionFromAccount;
            }

            return ValterenConnectionMethod.FullLogin;
        }

        internal async Task<ConnectionResult> PerformConnectionMethod
            (ValterenConnectionMethod connectionType, Func<ConnectionResult, Task> endConnectionHandler)
        {
            // Any method value other than these two returns CANCELLED and, unlike the restore
            // path, never invokes endConnectionHandler.
            if (connectionType == ValterenConnectionMethod.RestoreSessionFromAccount)
            {
                return await RestoreSessionFromAccount(endConnectionHandler);
            }
            else if (connectionType == ValterenConnectionMethod.FullLogin)
            {
                return await _connectionExecutor.Connect(endConnectionHandler);
            }
            else
            {
                return ConnectionResult.CANCELLED;
            }
        }

        private async Task<ConnectionResult> RestoreSessionFromAccount(Func<ConnectionResult, Task> endConnectionHandler)
        {
            ConnectionResult endResult;
            try
            {
                await RestoreSessionAsync();
                // Authenticated but without a valid user, for example when the profile failed to
                // load, reports FAILED rather than SUCCEED.
                endResult = IsSessionValid()
                    ? ConnectionResult.SUCCEED
                    : ConnectionResult.FAILED;
            }
            catch (Exception)
            {
                // Restore failures are not rethrown; the handler still runs with FAILED.
                endResult = ConnectionResult.FAILED;
            }
            // The handler runs outside the try block, so exceptions it throws reach the caller.
            if (endConnectionHandler != null)
            {
                await endConnectionHandler(endResult);
            }
            return endResult;
        }

        /// <summary>
        /// Secondary login activity
        /// </summary>
        private Task<ValterenConnectionMethod> AskUserAccountChoice()
        {
            // The returned task completes only when the page's exit callback runs, and it stays
            // pending until then.
            var tcs = new TaskCompletionSource<ValterenConnectionMethod>();

            MainThread.Invoke(() =>
            {
                var exitAction = new AccountChoicePageExitTask(userChoice =>
                {
                    // A full-login choice clears the stored account before the result is
                    // delivered.
                    if (userChoice == ValterenConnectionMethod.FullLogin)
                    {
                        _accountService.ClearAccount();
                    }
                    // SetResult throws InvalidOperationException if the exit callback fires a
                    // second time.
                    tcs.SetResult(userChoice);
                    return Task.FromResult(0);
                });
                return _navigationService.NavigateTo("AccountChoicePage", animated: true, replaceCurrentPage: false, parameters: exitAction);
            });

            return tcs.Task;
        }

        public async Task<UserRefreshResult> LoadUserData()
        {
            try
            {
                await _mutex.WaitAsync();
                var result = await _userLoader.LoadUser(CurrentValterenUniqueId);
                // For an unmanaged user, subscribers are notified and the modal is awaited, then
                // the user is disconnected, but UNMANAGED_USER_TYPE is still returned; any other
                // non-OK result disconnects and throws.
                if (result == UserRefreshResult.UNMANAGED_USER_TYPE)
                {
                    // Notify navigation service so that Unmanaged users page is displayed
                    UserDataChanged(CurrentUser);
                    // Awaiting here keeps the mutex held until the modal's exit action runs.
                    await ShowUnmanagedUserPage();
                    // Logout
                    await Disconnect();
                }
                else if (result != UserRefreshResult.OK)
                {
                    // Logout
                    await Disconnect();
                    throw new UserRefreshFailedException("Error with user refresh");
                }
                return result;
            }
            finally
            {
                _mutex.Release();
            }
        }

        private Task ShowUnmanagedUserPage()
        {
            var tcs = new TaskCompletionSource<object>();
            // The InvokeAsync task is not awaited; completion depends only on the modal's exit
            // action, and TrySetResult tolerates repeated calls.
            MainThread.InvokeAsync(() =>
            {
                UnmanagedUserDetected?.Invoke(this, EventArgs.Empty);

                Action exitUnmanagedUserPageAction = () => tcs.TrySetResult(null);

                return _navigationService.NavigateToModal("UnmanagedUsersPage", true, exitUnmanagedUserPageAction);
            });

            return tcs.Task;
        }

        public async Task RestoreSessionAtApplicationStart()
        {
            var restoreMethod = await SelectRestoreSessionMethod();
            // The end handler navigates back to the root whatever the result, but only on paths
            // that call it (restore, or full login through the executor).
            await PerformConnectionMethod(restoreMethod, connectionResult => _navigationService.GoBackToRoot(true));
        }

        internal async Task<ValterenConnectionMethod> SelectRestoreSessionMethod()
        {
            // At startup the choice page appears only for a locked session that has a named stored
            // account; every other case attempts a restore, even with no stored account.
            if (_accountService.IsSessionLocked() && _accountService.HasNamedStoredAccount())
            {
                return await AskUserAccountChoice();
            }
            return ValterenConnectionMethod.RestoreSessionFromAccount;
        }

        private async Task RestoreSessionAsync()
        {
            if (_accountService.HasStoredAccount())
            {
                _accountService.RestoreAccount();
            }
            // The order is: restore the OAuth2 session, run the strategy check (a token request
            // when connected), and then load the user only if authenticated.
            await _oauth2SessionManager.RestoreSessionAsync();
            await _sessionCheckStrategy.CheckSession();
            if (await _oauth2SessionManager.IsAuthenticated())
            {
                await RestoreUser();
            }
        }

        private async Task RestoreUser()
        {
            try
            {
                UserRefreshResult refreshResult = await _userLoader.LoadUser(CurrentValterenUniqueId);
                // ERROR locks the session and OK saves and announces it; any other result leaves
                // state unchanged here.
                if (refreshResult == UserRefreshResult.ERROR)
                {
                    // If there is a network related error -> lock the authenticated session to retry later
                    // Otherwise the session will be resolved on backend
                    Logger.Warn("Session refresh error: -> lock authenticated session");
                    await LockSession();
                }
                else if (refreshResult == UserRefreshResult.OK)
                {
                    _accountService.SaveSessionAccount(CurrentUser, _oauth2SessionManager.CurrentSession);
                    Logger.Debug("Session restored: uid={0}", CurrentValterenUniqueId);
                    UserDataChanged?.Invoke(CurrentUser);
                    // Recording the user here means a later connected event for the same uid skips
                    // LoginSucceeded.
                    _oldUser = CurrentUser;
                }
            }
            catch (UserRefreshFailedException e)
            {
                Logger.Warn("Session refresh error: -> lock authenticated session", e);
                await LockSession();
            }
        }
        public async Task Logout()
        {
            try
            {
                await _mutex.WaitAsync();
                await Disconnect();
            }
            finally
            {
                _mutex.Release();
            }
        }

        private async Task Disconnect()
        {
            _accountService.ClearAccount();
            // Sampled before the disconnect, because afterwards it can no longer tell whether a
            // state-change event will follow.
            var wasConnected = _connectionStateManager.IsConnected;
            await _connectionExecutor.Disconnect();
            if (!wasConnected)
            {
                // connection state changed event is triggered only if it was connected
                // if the session is authenticated -> force routine
                HandleOnConnectionChanged(false);
            }
        }

        public async Task LockSession()
        {
            try
            {
                await _mutex.WaitAsync();
                // The account is saved as locked with the current user before the executor locks
                // the session.
                _accountService.SaveLockedAccount(CurrentUser);
                await _connectionExecutor.LockSession();
            }
            finally
            {
                _mutex.Release();
            }
        }

        private void HandleOnConnectionChanged(bool isConnected)
        {
            // A connected event with no user is dropped entirely, so neither UserDataChanged nor
            // ConnectionChanged is raised.
            if (isConnected && CurrentUser == null)
            {
                // App not start properly do not spread Valteren connection event
                // Can happen when re-login after a session expired
                return;
            }

            if (!isConnected)
            {
                _userLoader.Invalidate();
            }
            else if (_oldUser?.UserInfo?.UniqueId != CurrentValterenUniqueId)
            {
                _accountService.SaveSessionAccount(CurrentUser, _oauth2SessionManager.CurrentSession);
                LoginSucceeded?.Invoke();
            }

            // Both transitions reach this point; _oldUser is updated before ConnectionChanged is
            // raised.
            UserDataChanged(CurrentUser);
            _oldUser = CurrentUser;
            ConnectionChanged?.Invoke(this, new ConnectionChangedEventArgs(isConnected));
        }

        private void HandleOnSessionExpired()
        {
            // To avoid the session checker to be valid systematically (if a condition allow it even the token is expired), the user is invalidated when the session expires
            _userLoader.Invalidate();
            _accountService.ClearAccount();
            SessionExpired?.Invoke();
        }

        private void HandleOnSessionChanged()
        {
            // The refreshed OAuth2 session is persisted only when the user is loaded and the
            // session is authenticated.
            if (IsSessionValid() && _oauth2SessionManager.CurrentSession.IsAuthenticated())
            {
                _accountService.SaveSessionAccount(CurrentUser, _oauth2SessionManager.CurrentSession);
            }
        }

        public Task<bool> AskUserDisconnectDuringChangeUser()
        {
            return _popupService.ShowValterenDisconnectDuringChangeUserPopup();
        }

        public async Task<bool> AskUserDisconnection()
        {
            var result = await _popupService.ShowValterenDisconnectionPopup();
            // DISCONNECT locks the session and ERASE logs out; any other result does nothing. The
            // method returns true for every result except CANCEL.
            switch (result)
            {
                case ValterenDisconnectPopupResult.DISCONNECT: await LockSession(); break;
                case ValterenDisconnectPopupResult.ERASE: await Logout(); break;
            }
            return result != ValterenDisconnectPopupResult.CANCEL;
        }
    }
}
