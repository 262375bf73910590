using System;
using System.Threading.Tasks;
using prinevio.Sources.Model.User;
using prinevio.Sources.Model.User.Data;
using NormeZo.Time.NodaTime;

namespace prinevio.Sources.Model.Session
{
    /// <summary>
    /// Time-limited session for the second login; it lasts 30 minutes from login or from the last
    /// ResetSessionTime call.
    /// </summary>
    public class BrasabexSessionManager : IBrasabexSessionManager, IInnerSessionManager
    {
        /// <summary>
        /// Not read by the expiry check, which uses the fixed 30 * 60 second field.
        /// </summary>
        public int TimeoutSeconds { get; set; }

        public event Action<IPeUser> UserDataChanged = user => { };
        public event Action SessionExpired = () => { };
        public event Action LoginSucceeded = () => { };

        private readonly IUserFactory _userFactory;
        private readonly SeldeTo.Connect.IConnectionExecutor _connectionExecutor;
        private readonly IBasicUserEndSessionQuestion _endSessionQuestion;

        private readonly int _timeoutSeconds = 30 * 60;

        private IBrasabexUser _user;
        private DateTime _sessionStartDate;
        private bool _isValid;

        public BrasabexSessionManager(IUserFactory userFactory, SeldeTo.Connect.IConnectionExecutor connectionExecutor, IBasicUserEndSessionQuestion endSessionQuestion)
        {
            _userFactory = userFactory;
            _connectionExecutor = connectionExecutor;
            _endSessionQuestion = endSessionQuestion;
        }

        public bool IsSessionValid()
        {
            // Blocks until CheckSession finishes; it completes synchronously, so this does not
            // wait.
            CheckSession().Wait();
            return _isValid;
        }

        public Task CheckSession()
        {
            if (IsStarted())
            {
                var isExpired = IsExpired();
                if (_user == null || isExpired)
                {
                    // SessionExpired fires only when the session changes from valid to expired, so
                    // repeated checks raise it at most once.
                    if (_isValid)
                    {
                        _isValid = false;
                        if (isExpired)
                        {
                            _user = null;
                            SessionExpired?.Invoke();
                        }
                    }
                }
                else
                {
                    _isValid = true;
                }
            }
            return Task.FromResult(0);
        }

        public void ResetSessionTime()
        {
            _sessionStartDate = CurrentClock.UtcNow;
        }

        public async Task<BrasabexLoginResult> Login(ILoginCredentials credentials)
        {
            _user = _userFactory.CreateBrasabexUser(credentials);
            // The user object is stored before the result is known, and is cleared again if
            // authentication fails.
            await _user.Refresh();

            var authResult = _user.AuthResult;
            if (authResult != null && authResult.AuthStatus == Services.StatusUpdate.Brasabex.Enum.BrasabexLoginState.LOGIN_OK)
            {
                // The clock starts only on success, so a failed login leaves IsStarted unchanged.
                _sessionStartDate = CurrentClock.UtcNow;
                await CheckSession();
                LoginSucceeded?.Invoke();
                UserDataChanged?.Invoke(_user);
            }
            else
            {
                _user = null;
            }

            return authResult;
        }

        public async Task Logout()
        {
            await _connectionExecutor.Disconnect();
            _isValid = false;
            if (_user != null)
            {
                _user = null;
                // Subscribers get null, which signals that no user is signed in.
                UserDataChanged?.Invoke(_user);
            }
        }

        public Task LockSession()
        {
            return Logout();
        }

        public void ForceResetUser() => _user = null;

        public IPeUser CurrentUser => _user;

        public Task RestoreSessionAtApplicationStart()
        {
            // With brasabex no need to restore session
            // User login each time he starts the application
            return Task.FromResult(0);
        }

        public bool IsStarted()
        {
            // The default DateTime means no session has started, so expiry is not evaluated.
            return _sessionStartDate != default(DateTime) && _sessionStartDate > DateTime.MinValue && _sessionStartDate < DateTime.MaxValue;
        }

        public bool IsExpired()
        {
            // Example: started at 10:00:00 UTC, expired from just after 10:30:00.
            return IsStarted() && CurrentClock.UtcNow > _sessionStartDate.AddSeconds(_timeoutSeconds);
        }

        public Task<SeldeTo.Connect.Services.ConnectionResult> Connect(Func<SeldeTo.Connect.Services.ConnectionResult, Task> endConnectionHandler = null)
        {
            return _connectionExecutor.Connect(endConnectionHandler);
        }

        public Task<bool> AskUserDisconnectDuringChangeUser()
        {
            return _endSessionQuestion.Ask();
        }

        public async Task<bool> AskUserDisconnection()
        {
            var result = await _endSessionQuestion.Ask();
            if (result) {
                await Logout();
            }
            return result;
        }
    }
}
