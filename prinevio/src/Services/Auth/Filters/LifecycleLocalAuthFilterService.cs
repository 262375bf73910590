/*
 * Wraps the session-level auth filter with app lifecycle rules. It records when the app goes to
 * sleep, and on resume it marks authentication as needed if the sleep lasted at least Timeout.
 * Filter runs the wrapped filter only when it is enabled and authentication is needed, and every
 * caller shares one in-flight challenge task. Login and sleep instants that lie in the future of
 * the current clock also force authentication. Init must be called before a challenge starts,
 * because PrepareChallenge uses the session manager. Dispose removes the lifecycle and login
 * handlers.
 */
using System;
using System.Threading.Tasks;
using NodaTime;
using SeldeTo.Connect.Services;
using prinevio.Sources.Extensions;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Services.Authenticated;
using prinevio.Sources.Utils;
using NormeZo.Application.LifeCycle;
using NormeZo.CrossDevice;
using NormeZo.LoggerFacade;
using NormeZo.Time.NodaTime;

namespace prinevio.Sources.Services.Auth.Filters
{
    public class LifecycleLocalAuthFilterService : ILifecycleAuthFilterService, IDisposable
    {
        private static readonly ILogger Logger = Log.ForContext<LifecycleLocalAuthFilterService>();

        /// <summary>
        /// This is the default value of Timeout: 30 seconds of sleep before the next Filter call
        /// challenges the user.
        /// </summary>
        private static readonly TimeSpan DEFAULT_TIMEOUT = TimeSpan.FromSeconds(30);

        /// <summary>
        /// Guards _currentFilterTask, which Filter and the resume handler read from different
        /// callers.
        /// </summary>
        private readonly object _currentFilterLock = new object();
        
        private readonly IAuthFilterService _baseFilter;
        private readonly IBareApplicationLifeCycle _appLifeCycle;
        private readonly ILocalAuthTracker _localAuthTracker;

        /// <summary>
        /// Contains the current <see cref="Task{TResult}"/> during 
        /// the filter. Value is <c>null</c> outside of a filter session.
        /// </summary>
        private Task<bool> _currentFilterTask;

        private bool _disposed;

        private ISessionManager _sessionManager;
        private ILoginNavigationService _navigationService;
        /// <summary>
        /// default(Instant) means "never recorded". DetectDateTimeHacks skips the check for that
        /// value.
        /// </summary>
        private Instant _lastLoginTime = default(Instant);
        private Instant _lastSleepTime = default(Instant);

        private LocalAuthMode _currentAuthMode;
        

        #region Events
        /// <summary>
        /// Handlers are attached directly to the wrapped filter, which raises the event before
        /// renewing a login.
        /// </summary>
        public event EventHandler LoginWillBeRenew
        {
            add => _baseFilter.LoginWillBeRenew += value;
            remove => _baseFilter.LoginWillBeRenew -= value;
        }
        #endregion Events

        public LifecycleLocalAuthFilterService(IAuthFilterService baseFilter, IBareApplicationLifeCycle appLifeCycle, ILocalAuthTracker localAuthTracker)
        {
            _baseFilter = baseFilter;
            _appLifeCycle = appLifeCycle;
            _localAuthTracker = localAuthTracker;
            // These subscriptions last until Dispose(true) removes them.
            _appLifeCycle.OnAppResume += HandleAppResume;
            _appLifeCycle.OnAppSleep += HandleAppSleep;
        }

        public void Init(ISessionManager sessionManager, ILoginNavigationService navigationService)
        {
            // Calling Init again detaches the previous session manager, so one login is not
            // handled twice.
            if (_sessionManager != null)
            {
                _sessionManager.LoginSucceeded -= HandleLoginSuccess;
            }

            _sessionManager = sessionManager;
            _navigationService = navigationService;

            _sessionManager.LoginSucceeded += HandleLoginSuccess;
        }


        #region IDisposable Support

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    if (_sessionManager != null)
                    {
                        _sessionManager.LoginSucceeded -= HandleLoginSuccess;
                    }

                    _appLifeCycle.OnAppSleep -= HandleAppSleep;
                    _appLifeCycle.OnAppResume -= HandleAppResume;
                }

                _disposed = true;
            }
        }

        #endregion IDisposable Support

        #region Event Handling

        private void HandleAppSleep(long activeTimeMs)
        {
            Logger.Debug("App Sleep");
            _lastSleepTime = NormeZo.Time.NodaTime.CurrentClock.Clock.GetCurrentInstant();
        }

        private void HandleAppResume(long sleepTimeMs, EventArgs e)
        {
            Logger.Debug("App Resume (slept for {0} ms)", sleepTimeMs);

            // A resume during a running challenge does not re-arm authentication, so the user is
            // not asked twice.
            if (IsChallengeInProgress())
            {
                Logger.Debug("Auth Challenge already in progress - Skipped");
                return;
            }

            // This measures from the recorded sleep instant, not from sleepTimeMs. For example, a
            // sleep at 10:00:00 and a resume at 10:00:45 gives 45 s, which is at least 30 s, so
            // authentication is needed. A resume at 10:00:20 changes nothing. If no sleep was
            // recorded, the default instant (the Unix epoch) makes the span huge, so
            // authentication is needed.
            var sleepTime = NormeZo.Time.NodaTime.CurrentClock.Clock.GetCurrentInstant().Minus(_lastSleepTime).ToTimeSpan();
            Logger.Debug("Local Auth Slept for: {0} ms", sleepTime.TotalMilliseconds);

            if (sleepTime >= Timeout)
            {
                Logger.Debug("Local Auth sleep timeout. Activating authentication");
                IsNeededAuthenticate = true;
            }
        }

        private void HandleLoginSuccess()
        {
            _lastLoginTime = NormeZo.Time.NodaTime.CurrentClock.Clock.GetCurrentInstant();
        }

        #endregion Event Handling

        #region LifecycleAuthFilter

        /// <summary>
        /// Set by the resume timeout, by a future login or sleep instant, by a system cancellation
        /// and by SetNeedAuthenticate. Filter clears it when it starts a challenge.
        /// </summary>
        public bool IsNeededAuthenticate { get; private set; }
        public event EventHandler<AuthChallengeResultEventArgs> AuthChallengeEnded;


        public virtual bool IsEnabled { get; set; }
        public TimeSpan Timeout { get; set; } = DEFAULT_TIMEOUT;

        public void SetNeedAuthenticate(bool value)
        {
            IsNeededAuthenticate = value;
        }

        public Task<bool> Filter(bool disconnectOnCancel)
        {
            Logger.Debug("Filter at Lifecycle level");

            // A clock moved back makes a recorded instant lie in the future, which forces a
            // challenge whatever the sleep timeout says.
            if (DetectDateTimeHacks())
            {
                Logger.Debug("TimeHack");
                IsNeededAuthenticate = true;
            }


            if (!IsEnabled || !IsNeededAuthenticate)
            {
                // The flag is cleared while a challenge runs, so callers during that time share it.
                lock (_currentFilterLock)
                {
                    // For example, caller A starts a challenge, which clears the flag. Caller B
                    // then lands here and receives A's task instead of true.
                    if (IsEnabled && _currentFilterTask != null && !_currentFilterTask.IsCompleted)
                    {
                        return _currentFilterTask;
                    }
                }

                Logger.Debug("Filter passed. Enabled={0}, AuthActive={1}", IsEnabled, IsNeededAuthenticate);
                return Task.FromResult(true);
            }

            // Don't start a new filter session if there's one ongoing
            if (_currentFilterTask != null && !_currentFilterTask.IsCompleted)
            {
                return _currentFilterTask;
            }

            // Cleared before the challenge starts, so concurrent callers take the first branch and
            // join this task.
            IsNeededAuthenticate = false;

            // No auth filter session is ongoing: start a new session
            lock (_currentFilterLock)
            {
                if (_currentFilterTask == null || _currentFilterTask.IsCompleted)
                {
                    // The wrapped filter calls OnChallengeStart before authenticating and
                    // OnChallengeResult after.
                    _currentFilterTask = _baseFilter
                        .Filter(OnChallengeStart, OnChallengeResult, disconnectOnCancel);
                }
            }

            return _currentFilterTask;
        }

        private bool IsChallengeInProgress()
        {
            lock (_currentFilterLock)
            {
                return _currentFilterTask != null && !_currentFilterTask.IsCompleted;
            }
        }

        private Task OnChallengeStart(LocalAuthMode mode)
        {
            // Kept so the AuthChallengeEnded arguments can report the mode later.
            _currentAuthMode = mode;
            _localAuthTracker.LocalAuthChallengeSent(mode);

            Logger.Debug("OnChallengeStart: Prepare challenge. Auth mode={0}", _currentAuthMode);

            return PrepareChallenge();
        }

        private async Task PrepareChallenge()
        {
            // Navigation to root happens only when a valid session exists.
            if (_sessionManager.IsSessionValid())
            {
                Logger.Debug("OnChallengeStart: user was connected -> GoBackToRoot");
                await GoBackToRoot();
            }
        }

        private Task OnChallengeResult(ILocalAuthenticationResult result)
        {
            Logger.Debug("OnChallengeResult: status = {0}", result.Status);

            // A cancellation or failure caused by the system is tracked as postponed and re-arms
            // the flag, so the next Filter call challenges again. Every other outcome is tracked
            // as ended with its status.
            if (!result.Authenticated
                && (result.Status == LocalAuthenticationResultStatus.Canceled
                    || result.Status == LocalAuthenticationResultStatus.Failed)
                && result.IsCanceledBySystem)
            {
                Logger.Debug("CancelledBySystem : recheck next time");
                _localAuthTracker.LocalAuthChallengePostponed();
                IsNeededAuthenticate = true;
            }
            else
            {
                _localAuthTracker.LocalAuthChallengeEnded(result.Status);
            }

            // Raised in both cases, after tracking.
            AuthChallengeEnded?.Invoke(this, new AuthChallengeResultEventArgs(result, _currentAuthMode));

            return TaskEx.Done;
        }

        private bool DetectDateTimeHacks()
        {
            var now = NormeZo.Time.NodaTime.CurrentClock.Clock.GetCurrentInstant();

            // A login instant later than now counts as tampering. An unrecorded instant is
            // skipped.
            if (_lastLoginTime != default(Instant) && _lastLoginTime > now)
            {
                Logger.Warn("Date/Time hack detected: last login appears to be in the future");
                return true;
            }

            if (_lastSleepTime != default(Instant) && _lastSleepTime > now)
            {
                Logger.Warn("Date/Time hack detected: last app sleep appears to be in the future");
                return true;
            }

            return false;
        }

        #endregion LifecycleAuthFilter

        private Task GoBackToRoot()
        {
            // The navigation is marshalled onto the main thread.
            return MainThread.InvokeAsync(async () => await _navigationService.GoBackToRoot(true));
        }
    }
}
