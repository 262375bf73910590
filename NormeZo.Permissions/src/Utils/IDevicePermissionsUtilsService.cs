/*
 * Contract for permission-related UI helpers: settings popups for the application and for
 * notifications, each in a plain and an AndWaitForResult form, a not-allowed popup, and message
 * display from either literal text or keys. Each settings popup and the not-allowed popup yields a
 * bool, while the two message methods return a plain Task.
 */
using System.Threading.Tasks;

namespace NormeZo.Permissions.Utils
{
    public interface IDevicePermissionsUtilsService
    {
       /// <summary>
       /// All four texts are optional and default to null; ShowNotAllowedPopup below takes the same
       /// four parameters with no defaults.
       /// </summary>
       Task<bool> ShowApplicationSettingsPopup(string notAllowedMessage = null,
                                               string notAllowedTitle = null,
                                               string notAllowedOkButton = null,
                                               string notAllowedCancelButton = null);

        Task<bool> ShowApplicationSettingsPopupAndWaitForResult(string notAllowedMessage = null,
                                               string notAllowedTitle = null,
                                               string notAllowedOkButton = null,
                                               string notAllowedCancelButton = null);

        Task<bool> ShowNotificationSettingsPopup(string notAllowedMessage = null,
                                                 string notAllowedTitle = null,
                                                 string notAllowedOkButton = null,
                                                 string notAllowedCancelButton = null);

        Task<bool> ShowNotificationSettingsPopupAndWaitForResult(string notAllowedMessage = null,
                                                 string notAllowedTitle = null,
                                                 string notAllowedOkButton = null,
                                                 string notAllowedCancelButton = null);

        Task<bool> ShowNotAllowedPopup(string notAllowedMessage,
                                       string notAllowedTitle,
                                       string notAllowedOkButton,
                                       string notAllowedCancelButton);

        Task ShowMessage(string title, string message);

        /// <summary>
        /// Takes keys rather than display text, unlike ShowMessage above; turning keys into text is
        /// left to the implementation.
        /// </summary>
        Task ShowMessageWithKeys(string titleKey, string messageKey);


    }
}
