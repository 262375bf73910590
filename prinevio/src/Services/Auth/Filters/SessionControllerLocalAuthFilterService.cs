/*
 * Runs the actual local authentication challenge. It first checks that the current auth method is
 * still available, then calls the start callback, authenticates and calls the result callback. A
 * failure goes to DisconnectingDelegate, whose boolean answer decides whether a new login is
 * started through navigation. A challenge within 1.5 s of the last success passes at once, and
 * callers join a challenge that is still running. DisconnectingDelegate must be set, and Init
 * called, before a failure or a new login occurs.
 */
using System;
using System.Threading.Tasks;
using NodaTime;
using SeldeTo.Connect.Services;
using prinevio.Sources.Extensions;
using prinevio.Sources.Services.Authenticated;
using prinevio.Sources.Utils;
using NormeZo.CrossDevice;
using NormeZo.LoggerFacade;
using NormeZo.Time.NodaTime;
using NormeZo.Utils.Converters;

namespace prinevio.Sources.Services.Auth.Filters
{
    public class SessionControllerLocalAuthFilterService : IAuthFilterService
    {
        private static readonly ILogger Logger = Log.ForContext<SessionControllerLocalAuthFilterService>();

        /// <summary>
        /// The grace window after a successful authentication is 1500 ms.
        /// </summary>
        private static readonly Duration MIN_TIME_SINCE_SUCCESSFUL_AUTH = Duration.FromMilliseconds(1500);

        private static readonly Mapper<LocalAuthenticationResultStatus, DisconnectingReason> specificDisconnectionReasons;

        static SessionControllerLocalAuthFilterService()
        {
            // Only these three statuses have their own reason. Every other failure status maps to
            // AuthFailed at the ToOrDefault call.
            specificDisconnectionReasons = new Mapper<LocalAuthenticationResultStatus, DisconnectingReason>();
            specificDisconnectionReasons.Add(LocalAuthenticationResultStatus.CodeForgotten, DisconnectingReason.CodeForgotten);
            specificDisconnectionReasons.Add(LocalAuthenticationResultStatus.Canceled, DisconnectingReason.UserCanceled);
            specificDisconnectionReasons.Add(LocalAuthenticationResultStatus.TooManyAttempts, DisconnectingReason.TooManyAttempts);
        }
        
        private readonly ILocalAuthServiceProxy _localAuthProxy;
        private prinevio.Sources.Services.Authenticated.ILoginNavigationService _navigationService;
        
        /// <summary>
        /// Contains the current <see cref="Task{TResult}"/> during 
        /// the filter. Value is <c>null</c> outside of a filter session.
        /// </summary>
        private Task<bool> _currentFilterTask;
        /// <summary>
        /// default(Instant) means no success has happened yet, so the grace check is skipped.
        /// </summary>
        private Instant _lastAuthSuccessTime;
        
        #region Events
        public event EventHandler LoginWillBeRenew;
        #endregion Events

        public SessionControllerLocalAuthFilterService(ILocalAuthServiceProxy localAuthProxy)
        {
            _localAuthProxy = localAuthProxy;
        }

        public void Init(prinevio.Sources.Services.Authenticated.ILoginNavigationService navigationService)
        {
            _navigationService = navigationService;
        }

        public Task<bool> Filter(ChallengeStartingDelegate onChallengeStart, ChallengeFinishedDelegate onChallengeResult,
            bool disconnectOnCancel)
        {
            Logger.Debug("Filter at session level");

            // Make sure the user is not asked a new authentication
            // just because the user navigated fast from one
            // protected view to another
            if (_lastAuthSuccessTime != default(Instant))
            {
                var now = NormeZo.Time.NodaTime.CurrentClock.Clock.GetCurrentInstant();
                // For example, a success at t means a filter at t + 1.0 s passes without a
                // challenge, while one at t + 2 s challenges again.
                if (now - _lastAuthSuccessTime < MIN_TIME_SINCE_SUCCESSFUL_AUTH)
                {
                    Logger.Debug("Filter passed - very short timespan between challenges");
                    return Task.FromResult(true);
                }
            }

            // A running challenge is returned as is, even if the callers pass different callbacks
            // or flags.
            if (_currentFilterTask == null || _currentFilterTask.IsCompleted)
            {
                _currentFilterTask = CheckAvailabilityAndAuthenticate(
                    onChallengeStart, onChallengeResult, disconnectOnCancel);
            }

            return _currentFilterTask;
        }

        public DisconnectingDelegate DisconnectingDelegate { get; set; }

        private async Task<bool> CheckAvailabilityAndAuthenticate(
            ChallengeStartingDelegate onChallengeStart = null,
            ChallengeFinishedDelegate onChallengeResult = null,
            bool disconnectOnCancel = false)
        {
            var isAvailable = await _localAuthProxy.GetCurrent().IsAvailable();
            if (!isAvailable)
            {
                Logger.Debug("Authentication mode has been disabled by the user after login => logout is forced for security reasons");
                // No result exists here, so null is passed. The delegate's answer is ignored,
                // neither callback runs, and no new login is started.
                await DisconnectingDelegate.Invoke(DisconnectingReason.AuthModeInvalid, null);
                return false;
            }

            Logger.Debug("Starting local authentication...");

            // The mode is read before the start callback, which receives it.
            var mode = _localAuthProxy.GetCurrentMode();

            if (onChallengeStart != null)
            {
                await onChallengeStart(mode);
            }

            var result = await _localAuthProxy.GetCurrent()?.Authenticate();
            Logger.Debug("Authentication result status: {0}", result?.Status);
            if (result == null)
            {
                // A null result is replaced by Unknown, so the status and Authenticated checks
                // below have a value to read.
                result = LocalAuthenticationResult.Unknown;
            }

            if (result.Authenticated)
            {
                _lastAuthSuccessTime = NormeZo.Time.NodaTime.CurrentClock.Clock.GetCurrentInstant();
            }
            else if (result.Status != LocalAuthenticationResultStatus.Canceled || disconnectOnCancel)
            {
                var disconnectionReason = specificDisconnectionReasons.ToOrDefault(result.Status, DisconnectingReason.AuthFailed);
                var renewLogin = await DisconnectingDelegate.Invoke(disconnectionReason, result);
                if (renewLogin)
                {
                    RenewLogin();
                }
            }

            if (onChallengeResult != null)
            {
                // The result callback runs on every path that reaches an authentication result,
                // including success, and after any disconnect handling.
                await onChallengeResult(result);
            }

            return result.Authenticated;
        }

        private void RenewLogin()
        {
            // Subscribers are notified before the login starts. The login itself runs in the
            // background on the main thread and is not awaited here.
            LoginWillBeRenew?.Invoke(this, EventArgs.Empty);

            // Start authentication sequence
            TaskEx.RunBackroundTaskOnMainThread(async () =>
            {
                await _navigationService.Login(new RedirectAfterLogin(OnConnectionResult));
            });
        }

        private Task OnConnectionResult(ConnectionResult connectionResult)
        {
            // After the new login, the app navigates back to root unless the current page is
            // already the home page.
            if (_navigationService.Current.IsHomePage())
            {
                return TaskEx.Done;
            }

            return GoBackToRoot();
        }

        private Task GoBackToRoot()
        {
            return MainThread.InvokeAsync(async () => await _navigationService.GoBackToRoot(true));
        }
    }

}
