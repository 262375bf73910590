/*
 * Maps an exception from the OAuth2 web login to a localized message and shows it in a dialog with
 * a fixed title and button. The message starts as the generic authentication error and is replaced
 * by exception type: no network, timeout, HTTP failure by status class, ID-token date validation
 * failure, or web navigation failure.
 */
using SeldeTo.Connect.OAuth2;
using NormeZo.Dialogs;

namespace prinevio.Sources.Services.LoginValteren
{

    public class OAuth2WebConnectionErrorManager: IOAuth2WebConnectionErrorManager
    {
        readonly IDialogManager _dialogManager;
        public OAuth2WebConnectionErrorManager(IDialogManager dialogManager)
        {
            _dialogManager = dialogManager;
        }

        public System.Threading.Tasks.Task ShowErrorPopup(System.Exception ex)
        {
            return _dialogManager.ShowMessageAsync(FindMessageKey(ex),
                                      Res.AppResources.ValterenErrorPopupTitle,
                                      Res.AppResources.ValterenErrorPopupPositiveButton);
        }

        private string FindMessageKey(System.Exception ex)
        {
            // Default kept when no branch matches, including HTTP codes outside the 3xx to 5xx
            // classes.
            string key = Res.AppResources.ValterenAuthenticationErrorPopupMessage;

            if(ex is NormeZo.Net.Exceptions.NoNetworkAvailableException)
            {
                key = Res.AppResources.NoNetworkAvailablePopupMessage;
            }else if(ex is NormeZo.Net.Exceptions.NetworkTimeoutException)
            {
                key = Res.AppResources.TimeoutErrorPopupMessage;
            } else if(ex is NormeZo.Net.Exceptions.HttpFailureException httpError)
            {
                // Integer division gives the status class: 302 / 100 = 3, 404 / 100 = 4, 500 / 100
                // = 5.
                int httpStatusFirstDigit = (int)httpError.StatusCode / 100;
                switch(httpStatusFirstDigit)
                {
                    case 3:
                        key = Res.AppResources.RedirectionErrorPopupMessage;
                        break;
                    case 4:
                        // Every 4xx code gets the client-or-server message unless one of the
                        // checks below overrides it.
                        key = Res.AppResources.ClientOrServerErrorPopupMessage;
                        break;
                    case 5:
                        key = Res.AppResources.ServerErrorPopupMessage;
                        break;
                }

                // Specific codes override the class message: 503 gets the service unavailable text
                // instead of the general 5xx text.
                if(httpError.StatusCode == System.Net.HttpStatusCode.ServiceUnavailable)
                {
                    key = Res.AppResources.ServiceUnavailableErrorPopupMessage;
                }

                // 504 (class 5) and 408 (class 4) both show the timeout text, the same as
                // NetworkTimeoutException.
                if (httpError.StatusCode == System.Net.HttpStatusCode.GatewayTimeout
                  || httpError.StatusCode == System.Net.HttpStatusCode.RequestTimeout)
                {
                    key = Res.AppResources.TimeoutErrorPopupMessage;
                }
            } else if (ex is NormeZo.Net.OAuth2.Exceptions.IdTokenDateValidationFailed)
            {
                key = Res.AppResources.ValterenAuthenticationErrorDueToDateErrorPopupMessage;
            }else if (ex is SeldeTo.Connect.OAuth2.Exceptions.WebNavigationFailedException)
            {
                key = Res.AppResources.NetworkErrorPopupDefaultMessage;
            }

            return key;
        }
    }

}
