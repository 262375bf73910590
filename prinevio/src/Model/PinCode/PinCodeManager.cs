using prinevio.Sources.Pages.Auth.PinCode;
using prinevio.Sources.Pages.Auth.PinCode.Create;
using prinevio.Sources.Pages.Auth.PinCode.Verify;
using prinevio.Sources.Pages.Utils;
using prinevio.Sources.Services.Auth;
using prinevio.Sources.Services.Auth.Filters;
using prinevio.Sources.Services.Auth.PinCode;
using prinevio.Sources.Services.Authenticated;
using prinevio.Sources.Model.Session;
using System;
using System.Threading.Tasks;
using NormeZo.CrossDevice;

namespace prinevio.Sources.Model.PinCode
{
    /// <summary>
    /// Init must be called before any flow is used, because the auth filter, session and navigation
    /// services are null until then.
    /// </summary>
    public class PinCodeManager : IPinCodeManager
    {
        public event EventHandler<PinCodeFlowEventArgs> PinCodeSet;
        public event EventHandler WillAskAndVerifyPinCode;

        private readonly IPinCodeStorageService _pinCodeStorage;
        private IAuthFilterService _authFilter;
        private ILocalAuthModeManager _localAuthManager;
        private ISessionManager _sessionManager;
        private ILoginNavigationService _navigationService;
        private bool _disposed = false;

        public PinCodeManager(IPinCodeStorageService pinCodeStorage)
        {
            _pinCodeStorage = pinCodeStorage;
        }

        public void Init(IAuthFilterService authFilter, ILocalAuthModeManager localAuthManager, ISessionManager sessionManager, ILoginNavigationService navigationService)
        {
            _authFilter = authFilter;
            _localAuthManager = localAuthManager;
            _sessionManager = sessionManager;
            _navigationService = navigationService;
            _sessionManager.LoginSucceeded += HandleOnLoginSucceeded;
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
                if (disposing && _sessionManager != null)
                {
                    _sessionManager.LoginSucceeded -= HandleOnLoginSucceeded;
                }
                _disposed = true;
            }
        }

        /// <summary>
        /// After a login, a stored PIN is deleted when PIN is not the local auth mode; otherwise
        /// the failed-attempt counter is reset, since the user has proved their identity.
        /// </summary>
        private void HandleOnLoginSucceeded()
        {
            if (_localAuthManager.GetLocalAuthMode() != Services.Auth.LocalAuthMode.PIN_CODE)
            {
                _pinCodeStorage.Delete();
            }
            else
            {
                _pinCodeStorage.ResetFailedAttempts();
            }
        }

        public Task<PinCodeManagerResultStatus> CreateCode(bool canGoBack = false, bool cancelRequiresConfirmation = true, bool goBackOnExit = false)
        {
            return SetNewCode(PinCodeFlow.Creation, cancelRequiresConfirmation, canGoBack, goBackOnExit);
        }

        /// <summary>
        /// The user must first pass the auth filter. Only on success is a new PIN created, and then
        /// navigation returns to the page that started the flow.
        /// </summary>
        public async Task<PinCodeManagerResultStatus> ModifyCode()
        {
            var originPageKey = _navigationService.Current.PageKey;
            var codeModifiedTcs = new TaskCompletionSource<PinCodeManagerResultStatus>();
            async Task AskPinCodeNewPinCodeCreatePageAction(ILocalAuthenticationResult result)
            {
                if (result.Authenticated)
                {
                    var modifyResult = await SetNewCode(PinCodeFlow.Modification, false, false, false);
                    await _navigationService.GoBack(originPageKey, true);
                    // TrySetResult is used because the callback may fire more than once; only the
                    // first result counts.
                    codeModifiedTcs.TrySetResult(modifyResult);
                }
                else
                {
                    codeModifiedTcs.TrySetResult(PinCodeManagerResultStatus.Canceled);
                }
            }
            await _authFilter.Filter(null, AskPinCodeNewPinCodeCreatePageAction, false);
            return await codeModifiedTcs.Task;
        }

        public bool IsCodeSet()
        {
            return _pinCodeStorage.IsCodeSet();
        }

        /// <summary>
        /// The verify page runs on the main thread. The returned task completes only when the
        /// page's exit action has navigated back.
        /// </summary>
        public Task<PinCodeVerifyResultStatus> AskAndVerify()
        {
            WillAskAndVerifyPinCode?.Invoke(this, EventArgs.Empty);

            var tcs = new TaskCompletionSource<PinCodeVerifyResultStatus>();

            MainThread.Invoke(async () =>
            {
                VerifyPinCodePageExitAction exitAction = async (PinCodeVerifyResultStatus result) =>
                {
                    await _navigationService.GoBack(true);
                    tcs.TrySetResult(result);
                };
                await _navigationService.NavigateToModal("PinCodeVerifyPage", true, exitAction, PinCodeFlow.Authentication);
            });

            return tcs.Task;
        }

        public void Clear()
        {
            _pinCodeStorage.Delete();
            _pinCodeStorage.ResetFailedAttempts();
        }

        /// <summary>
        /// Opens the create page and waits for its exit callback. Ok with a null code counts as
        /// cancelled; any status other than Ok or Canceled navigates back and reports GoneBack.
        /// </summary>
        private async Task<PinCodeManagerResultStatus> SetNewCode(PinCodeFlow flow, bool cancelRequiresConfirmation, bool canGoBack, bool goBackOnExit)
        {
            var tcs = new TaskCompletionSource<(PageExitResultStatus, string)>();

            MainThread.Invoke(async () =>
            {
                var navigationArgs = new CreatePinCodePageConfiguration
                {
                    ExitAction = (exitStatus, code) =>
                    {
                        tcs.TrySetResult((exitStatus, code));
                    },
                    Flow = flow,
                    CancelRequiresConfirmation = cancelRequiresConfirmation,
                    CanGoBack = canGoBack,
                    GoBackOnExit = goBackOnExit
                };

                await _navigationService.NavigateTo("PinCodeCreatePage", true, false, navigationArgs);
            });
       
            var (result, code) = await tcs.Task;

            switch (result)
            {
                case PageExitResultStatus.Ok:

                    if (code == null)
                    {
                        return PinCodeManagerResultStatus.Canceled;
                    }
                    else
                    {
                        SaveCode(code, flow);
                        return PinCodeManagerResultStatus.Succeeded;
                    }
                case PageExitResultStatus.Canceled:
                    return PinCodeManagerResultStatus.Canceled;
                default:
                    await _navigationService.GoBack(true);
                    return PinCodeManagerResultStatus.GoneBack;
            }
        }

        /// <summary>
        /// The Pincode constructor throws on a code that is not four characters, and in that case
        /// PinCodeSet is not raised.
        /// </summary>
        void SaveCode(string code, PinCodeFlow flow)
        {
            _pinCodeStorage.Save(new Pincode(code));
            PinCodeSet?.Invoke(this, new PinCodeFlowEventArgs(flow));
        }
    }
}
