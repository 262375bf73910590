/*
 * Displays modal popups in plain and retry variants, each with an optional extra action button and
 * an optional cancel button. Overloads go from message only, to title and message, to image, title
 * and message. Every call returns a boolean answer asynchronously.
 */
using System.Threading.Tasks;
using SeldeTo.Core.Services.FormsPopup.Configuration;
using SeldeTo.Core.Services.Utils;

namespace SeldeTo.Core.Services.FormsPopup
{
    public interface IDisplayFormsPopupService
    {
        /// <summary>
        /// Takes the configuration that supplies the popup, button and separator styles, the extra
        /// action button description, and the builders for standard and retry popup views.
        /// </summary>
        void Configure(IFormsPopupConfiguration configuration);

        /// <summary>
        /// withCancelButton defaults to true on every overload, so callers opt out of the cancel
        /// button explicitly.
        /// </summary>
        Task<bool> ShowMessage(string message, bool withCancelButton = true);

        Task<bool> ShowMessage(string title, string message, bool withCancelButton = true);

        Task<bool> ShowMessage(string image, string title, string message, bool withCancelButton = true);

        Task<bool> ShowMessageWithOtherAction(string message, bool withCancelButton = true);

        Task<bool> ShowMessageWithOtherAction(string title, string message, bool withCancelButton = true);

        Task<bool> ShowMessageWithOtherAction(string image, string title, string message, bool withCancelButton = true);

        /// <summary>
        /// Retry variants correspond to the retry view built by the configuration rather than the
        /// standard one.
        /// </summary>
        Task<bool> ShowRetryMessage(string message, bool withCancelButton = true);

        Task<bool> ShowRetryMessage(string title, string message, bool withCancelButton = true);

        Task<bool> ShowRetryMessage(string image, string title, string message, bool withCancelButton = true);

        Task<bool> ShowRetryMessageWithOtherAction(string message, bool withCancelButton = true);

        Task<bool> ShowRetryMessageWithOtherAction(string title, string message, bool withCancelButton = true);

        Task<bool> ShowRetryMessageWithOtherAction(string image, string title, string message, bool withCancelButton = true);

        /// <summary>
        /// This is the only overload that takes the OK button text and an OtherPopupActionButton
        /// directly, instead of a fixed set of buttons.
        /// </summary>
        Task<bool> ShowMessage(string image, string title, string message,
                               string okButton, OtherPopupActionButton otherButton,
                               bool withCancelButton = true);
    }
}
