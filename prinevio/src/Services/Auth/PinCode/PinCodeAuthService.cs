/*
 * Authenticates the user by asking for and checking the PIN code through the PIN manager, with the
 * loading indicator turned off during the prompt. Verification statuses map to local result
 * statuses. Any exception becomes a Failed result that carries the exception message instead of
 * being rethrown. Availability only means that a code is stored.
 */
using System;
using System.Threading.Tasks;
using prinevio.Sources.Model.PinCode;
using NormeZo.Dialogs.Loading;
using ILogger = NormeZo.LoggerFacade.ILogger;

namespace prinevio.Sources.Services.Auth.PinCode
{
    public class PinCodeAuthService : IPinCodeAuthService
    {
        //Injected
        private readonly IPinCodeManager _pinCodeManager;
        private readonly ILoadingIndicatorManager _loadIndicatorManager;

        private static ILogger Logger = NormeZo.LoggerFacade.Log.ForContext<PinCodeAuthService>();
        public PinCodeAuthService(IPinCodeManager pinCodeManager, ILoadingIndicatorManager loadIndicatorManager)
        {
            _pinCodeManager = pinCodeManager;
            _loadIndicatorManager = loadIndicatorManager;
        }

        public async Task<ILocalAuthenticationResult> Authenticate()
        {
            // The indicator stays disabled for the whole prompt. The finally block turns it back
            // on whether verification succeeds, fails or throws.
            _loadIndicatorManager.Disable();

            try
            {
                var resultStatus = await _pinCodeManager.AskAndVerify();

                return new LocalAuthenticationResult(resultStatus.ToLocalAuthenticationResultStatus());
            }
            catch (Exception ex)
            {
                // The error is logged and returned as a Failed result, so callers never receive
                // the exception.
                Logger.Error("Auth failed", ex);

                return new LocalAuthenticationResult(LocalAuthenticationResultStatus.Failed, ex.Message);
            }
            finally
            {
                _loadIndicatorManager.Enable();
            }
        }
          
        /// <summary>
        /// A synchronous check wrapped in an already completed task.
        /// </summary>
        public Task<bool> IsAvailable() => Task.FromResult(_pinCodeManager.IsCodeSet());
    }

    public static class PinCodeVerifyResultStatusExtensions
    {
        public static LocalAuthenticationResultStatus ToLocalAuthenticationResultStatus(this PinCodeVerifyResultStatus resultStatus)
        {
            switch (resultStatus)
            {
                case PinCodeVerifyResultStatus.Succeeded:
                    return LocalAuthenticationResultStatus.Succeeded;
                case PinCodeVerifyResultStatus.Canceled:
                    return LocalAuthenticationResultStatus.Canceled;
                case PinCodeVerifyResultStatus.Failed:
                    return LocalAuthenticationResultStatus.Failed;
                case PinCodeVerifyResultStatus.Forgotten:
                    // Forgotten becomes CodeForgotten, and any unlisted value falls through to
                    // Unknown.
                    return LocalAuthenticationResultStatus.CodeForgotten;
                default:  //Unknown
                    return LocalAuthenticationResultStatus.Unknown;
            }
        }
    }
}
