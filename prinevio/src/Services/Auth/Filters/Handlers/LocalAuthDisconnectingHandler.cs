/*
 * Decides what happens when local authentication ends badly. System-caused cancellations and
 * failures are ignored. Otherwise the session is locked or logged out, depending on the reason,
 * and then a message dialog chosen by the reason is shown. The boolean result tells the caller
 * whether a disconnect took place.
 */
using System.Threading.Tasks;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Services.Authenticated;
using prinevio.Sources.Utils;
using NormeZo.Dialogs;
using NormeZo.Dialogs.Loading;
using AppResources = prinevio.Sources.Res.AppResources;

namespace prinevio.Sources.Services.Auth.Filters.Handlers
{
    public class LocalAuthDisconnectingHandler : ILocalAuthDisconnectingHandler
    {
        private readonly ILoginNavigationService _navigationService;
        private readonly ILoadingIndicatorManager _loadingIndicatorManager;
        private readonly ISessionManager _sessionManager;
        private readonly IDialogService _dialogService;


        public LocalAuthDisconnectingHandler(ILoginNavigationService navigationService, ILoadingIndicatorManager loadingIndicatorManager,
            ISessionManager sessionManager, IDialogService dialogService)
        {
            _navigationService = navigationService;
            _loadingIndicatorManager = loadingIndicatorManager;
            _sessionManager = sessionManager;
            _dialogService = dialogService;
        }

        public async Task<bool> ShouldDisconnect(DisconnectingReason reason, ILocalAuthenticationResult result)
        {
            // A null result skips this check and leads to a disconnect. The other filter passes
            // null when the auth mode is unavailable.
            if (result != null && result.IsCanceledBySystem
                               && (result.Status == LocalAuthenticationResultStatus.Canceled
                                   || result.Status == LocalAuthenticationResultStatus.Failed))
            {
                // The session is kept, so the challenge can be asked again later.
                return false;
            }

            // The popup is shown only after the lock or logout has finished.
            await Disconnect(reason);
            await ShowPopup(reason);

            return true;
        }

        private async Task Disconnect(DisconnectingReason reason)
        {
            // This is called before the session change below so that it applies to that change.
            _navigationService.BypassOnceGoingBackToRootOnNullUser();
            _loadingIndicatorManager.Disable();
            // A user cancellation only locks the session. Every other reason logs out.
            if (reason == DisconnectingReason.UserCanceled)
            {
                await _sessionManager.LockSession();
            }
            else
            {
                await _sessionManager.Logout();
            }
            _loadingIndicatorManager.Enable();
        }

        private Task ShowPopup(DisconnectingReason reason)
        {
            // CodeForgotten shows nothing. AuthFailed and UserCanceled share one message.
            // TooManyAttempts has its own message. Any other reason, such as AuthModeInvalid,
            // falls through to the invalid-auth-mode message below.
            switch (reason)
            {
                case DisconnectingReason.CodeForgotten:
                    return TaskEx.Nop;
                case DisconnectingReason.AuthFailed:
                case DisconnectingReason.UserCanceled:
                    return _dialogService.ShowMessageAsync(
                        AppResources.AuthFilterFailedAuthPopupMessage,
                        AppResources.AuthFilterFailedAuthPopupTitle,
                        AppResources.AuthFilterFailedAuthPopupOkButton);
                case DisconnectingReason.TooManyAttempts:
                    return _dialogService.ShowMessageAsync(
                        AppResources.AuthFilterTooManyAttemptsAuthPopupMessage,
                        AppResources.AuthFilterTooManyAttemptsAuthPopupTitle,
                        AppResources.AuthFilterTooManyAttemptsAuthPopupOkButton);
            }

            return _dialogService.ShowMessageAsync(
                AppResources.AuthFilterInvalidAuthModePopupMessage,
                AppResources.AuthFilterInvalidAuthModePopupTitle,
                AppResources.AuthFilterInvalidAuthModePopupOkButton);
        }

    }
}
