/*
 * Shows snackbar banners for authentication events. It shows a welcome message after a successful
 * login or a successful biometric challenge, and a confirmation when a PIN code is set or
 * modified. Configure attaches the handlers to the session manager, PIN code manager and auth
 * filter service, and Dispose detaches them, so nothing is shown before Configure. Every banner is
 * queued on the main thread through DeviceProxy. A flag set when a PIN code is set suppresses the
 * next welcome banner once.
 */
using System;
using System.Threading.Tasks;
using prinevio.Sources.Messaging;
using prinevio.Sources.Model.PinCode;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Model.User;
using prinevio.Sources.Res;
using prinevio.Sources.Services.Auth;
using prinevio.Sources.Services.Auth.Filters;
using NormeZo.Forms.Extras.DeviceProxies;
using NormeZo.UIComponents.Views.Snackbars;
using NormeZo.UIComponents.Views.Snackbars.Services;

namespace prinevio.Sources.Services.Snackbars
{
    public class AppSnackbarService : IAppSnackbarService, IDisposable
    {
        private readonly ISimpleSnackbarService _snackbarService;
        private readonly ISessionManager _sessionManager;
        private readonly IPinCodeManager _pinCodeManager;
        private readonly ILifecycleAuthFilterService _authFilterService;
        /// <summary>
        /// Set on the main thread when a PIN code is set. The next ShowUserConnected consumes it,
        /// and a change of user data to null also clears it.
        /// </summary>
        private bool _skipNextUserConnectedBanner;
        private bool _disposed;

        public AppSnackbarService(ISimpleSnackbarService snackbarService, ISessionManager sessionManager, IPinCodeManager pinCodeManager, ILifecycleAuthFilterService authFilterService)
        {
            _snackbarService = snackbarService;
            _sessionManager = sessionManager;
            _pinCodeManager = pinCodeManager;
            _authFilterService = authFilterService;
        }

        /// <summary>
        /// Calling this twice would subscribe each handler twice, and each banner would then be
        /// shown twice.
        /// </summary>
        public void Configure()
        {
            _sessionManager.LoginSucceeded += HandleOnLoginSuccess;
            _sessionManager.UserDataChanged += HandleUserChanged;
            _pinCodeManager.PinCodeSet += HandleOnPinCodeSet;
            _authFilterService.AuthChallengeEnded += HandleAuthChallengeEnded;
        }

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
                    //Make sure event handlers are not left open
                    _sessionManager.LoginSucceeded -= HandleOnLoginSuccess;
                    _sessionManager.UserDataChanged -= HandleUserChanged;
                    _pinCodeManager.PinCodeSet -= HandleOnPinCodeSet;
                    _authFilterService.AuthChallengeEnded -= HandleAuthChallengeEnded;
                }

                _disposed = true;
            }
        }

        void HandleOnLoginSuccess()
        {
            DeviceProxy.BeginInvokeOnMainThread(async () => await ShowUserConnected());
        }

        void HandleUserChanged(IPeUser user)
        {
            // Only a null user resets the flag, and a non-null change leaves it as it is.
            if (user == null)
            {
                _skipNextUserConnectedBanner = false;
            }
        }

        void HandleOnPinCodeSet(object sender, PinCodeFlowEventArgs args)
        {
            DeviceProxy.BeginInvokeOnMainThread(async () =>
            {
                _skipNextUserConnectedBanner = true;
                await ShowPinCodeWasDefined(args.Flow);
            });
        }

        void HandleAuthChallengeEnded(object sender, AuthChallengeResultEventArgs args)
        {
            if (args is null)
            {
                return;
            }

            // Only a biometric mode that authenticated successfully shows the welcome banner;
            // other modes and failures show nothing here.
            if (args.AuthMode.IsBiometric() && args.Result.Authenticated)
            {
                DeviceProxy.BeginInvokeOnMainThread(async () => { await ShowUserConnected(); });
            }
        }

        async Task ShowUserConnected()
        {
            // Consumes the flag, so one banner is suppressed and later calls show it again.
            if (_skipNextUserConnectedBanner)
            {
                _skipNextUserConnectedBanner = false;
                return;
            }

            var user = _sessionManager?.CurrentUser;

            if (user != null)
            {
                // Waits until the user reports ready, and only then is the session validity
                // checked again.
                await user.Ready();

                // At this point, we may have been logged out if the user info we just got is not valid.
                if (_sessionManager.IsSessionValid())
                {
                    // Read again because the current user may have changed while Ready was
                    // awaited.
                    user = _sessionManager?.CurrentUser;
                    var userInfo = user?.UserInfo;

                    if (userInfo != null)
                    {
                        // The first name goes into placeholder 0 and the name into placeholder 1
                        // of the resource string.
                        var messageToDisplay = string.Format(AppResources.HomeSnackbarNewUserConnection, userInfo.FirstName, userInfo.Name);
                        await _snackbarService.DisplaySnackbar(messageToDisplay, SnackbarViewAnimation.Translate);
                    }
                }


            }
        }

        Task ShowPinCodeWasDefined(PinCodeFlow flow)
        {
            // Only PinCodeFlow.Modification gets the modified message, and any other flow uses the
            // defined message.
            string messageToDisplay =
                flow == PinCodeFlow.Modification
                    ? AppResources.HomeSnackbarPinCodeWasModified
                    : AppResources.HomeSnackbarPinCodeWasDefined;

            return _snackbarService.DisplaySnackbar(messageToDisplay, SnackbarViewAnimation.Translate);
        }
    }
}
