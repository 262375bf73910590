/*
 * Builds an HTTP error handler that shows a network error popup with Cancel and Retry buttons each
 * time a request fails. The popup message comes from the exception. The handler's boolean result
 * is true only when the second button, Retry, is pressed.
 */
using SeldeTo.Core.Services.Http;
using prinevio.Sources.Pages.Constants;
using prinevio.Sources.Pages.Popups;
using prinevio.Sources.Pages.Popups.Configuration;
using prinevio.Sources.Res;
using prinevio.Sources.Services.Popups;
using System;
using NormeZo.Localization;
using NormeZo.Net;

namespace prinevio.Sources.Services.Net
{
    public class LoginValterenOnHttpError
    {
        private readonly IPopupService _popupService;
        private readonly IHttpErrorMessageManager _httpErrorMessageManager;
        private readonly ILocalizationResxProvider _resxProvider;

        public LoginValterenOnHttpError(IPopupService popupService, IHttpErrorMessageManager httpErrorMessageManager, ILocalizationResxProvider resxProvider)
        {
            _popupService = popupService;
            _httpErrorMessageManager = httpErrorMessageManager;
            _resxProvider = resxProvider;
        }

        /// <summary>
        /// tryCount is never read, so the same popup is offered however many attempts have already
        /// failed.
        /// </summary>
        public OnHttpError CancellableAskForever()
        {
            return new OnHttpError(async (ex, tryCount) =>
            {
                // The message is the localized string for whatever key the error message manager
                // picks for this exception.
                var popupCancelOrRetry = new PopupConfiguration(UIConstants.VALTEREN_ERROR_POPUP_IMAGE, AppResources.NetworkErrorPopupTitle, _resxProvider.GetString(_httpErrorMessageManager.FindMessageKey(ex)),
                    AppResources.Cancel, AppResources.Retry);
                var popupResult = await _popupService.ShowImagePopup(popupCancelOrRetry);
                // Button2 is the second button given to the configuration, Retry; Cancel or any
                // other popup result gives false.
                return (popupResult == PopupResult.Button2);
            });
        }
    }
}
