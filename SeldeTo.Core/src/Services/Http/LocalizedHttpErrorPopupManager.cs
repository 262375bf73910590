/*
 * Turns a network exception into a localized message and shows it in a dialog titled by the
 * NetworkErrorPopupTitle resource, with a Retry button and, on request, a Cancel button. The
 * public ShowErrorPopup picks a resource key through FindMessageKey and resolves it with the
 * localization provider. It then hands the text to the private overload that shows the dialog.
 */
using System;
using System.Threading.Tasks;
using NormeZo.Dialogs;
using NormeZo.Localization;
using NormeZo.Net.Exceptions;

namespace SeldeTo.Core.Services.Http
{
    public class LocalizedHttpErrorPopupManager : IHttpErrorPopupManager
    {

        private readonly IDialogManager _dialogManager;
        private readonly ILocalizationResxProvider _resMgrProvider;

        public LocalizedHttpErrorPopupManager(IDialogManager dialogManager, ILocalizationResxProvider resMgrProvider)
        {
            _dialogManager = dialogManager;
            _resMgrProvider = resMgrProvider;
        }

        public async Task<bool> ShowErrorPopup(Exception ex, bool showCancelButton)
        {
            var key = FindMessageKey(ex);
            return await ShowErrorPopup(_resMgrProvider.GetString(key), showCancelButton);
        }

        /// <summary>
        /// Maps an exception to a resource key and falls back to the default network message for
        /// null or any unmatched exception. For HttpFailureException the status family is chosen
        /// first, and exact codes then override it. For example, 404 gives 404/100 = 4 and the
        /// client message, while 503 first gets the server message and then has it replaced by the
        /// service-unavailable one.
        /// </summary>
        private string FindMessageKey(Exception ex)
        {
            var key = "NetworkErrorPopupDefaultMessage";

            if (ex is NoNetworkAvailableException)
            {
                key = "NoNetworkAvailablePopupMessage";
            }
            else if (ex is NetworkTimeoutException)
            {
                key = "TimeoutErrorPopupMessage";
            }
            else if (ex is HttpFailureException)
            {
                var http = (HttpFailureException)ex;
                var statusCodeFamily = (int)http.StatusCode / 100;

                if (statusCodeFamily == 3)
                {
                    key = "RedirectionErrorPopupMessage";
                }
                else if (statusCodeFamily == 4)
                {
                    key = "ClientOrServerErrorPopupMessage";
                }
                else if (statusCodeFamily == 5)
                {
                    key = "ServerErrorPopupMessage";
                }

                // This check runs after the family check so that it overrides it. 408 and 504 end
                // up with the same timeout text as NetworkTimeoutException, and codes in families
                // 1 and 2 keep the default key.
                if ((int)http.StatusCode == 503)
                {
                    key = "ServiceUnavailableErrorPopupMessage";
                }
                else if ((int)http.StatusCode == 504 || (int)http.StatusCode == 408)
                {
                    key = "TimeoutErrorPopupMessage";
                }
            }

            return key;
        }

        private async Task<bool> ShowErrorPopup(string message, bool cancelButton = false)
        {
            const int timeoutValue = 1000;

            if (cancelButton)
            {
                // With a Cancel button, the dialog's own boolean result is returned to the caller.
                return await _dialogManager.ShowMessageAsync(message, _resMgrProvider.GetString("NetworkErrorPopupTitle"),
                        _resMgrProvider.GetString("Retry"), _resMgrProvider.GetString("Cancel"), timeoutValue);
            }

            await _dialogManager.ShowMessageAsync(message, _resMgrProvider.GetString("NetworkErrorPopupTitle"),
                _resMgrProvider.GetString("Retry"), timeoutValue);

            // Without a Cancel button, the result is always true once the awaited dialog
            // completes.
            return true;


        }
    }
}
