/*
 * Variant of LocalizedHttpErrorPopupManager whose cancellable Ok and Retry popups also offer the
 * configured other action. It keeps its own reference to the display manager it passes to the
 * base. It calls that manager's WithOtherAction methods with the inherited Title, leaving the
 * cancel button on by default.
 */
using System.Threading.Tasks;
using SeldeTo.Core.Services.Http.Configuration;
using NormeZo.Localization;

namespace SeldeTo.Core.Services.Http
{
    public class LocalizedThreeButtonsHttpErrorPopupManager : LocalizedHttpErrorPopupManager
    {
        private readonly IHttpErrorDisplayPopupManager _displayPopupManager;

        public LocalizedThreeButtonsHttpErrorPopupManager(IHttpErrorDisplayPopupManager displayPopupManager, IHttpErrorMessageManager httpErrorMessageManager, ILocalizationResxProvider resMgrProvider)
            : base(displayPopupManager, httpErrorMessageManager, resMgrProvider)
        {
            _displayPopupManager = displayPopupManager;
        }

        protected override Task<bool> DisplayCancellableOkPopup(string message)
        {
            return _displayPopupManager.ShowOkMessageWithOtherAction(Title, message);
        }
        protected override Task<bool> DisplayCancellableRetryPopup(string message)
        {
            return _displayPopupManager.ShowRetryMessageWithOtherAction(Title, message);
        }
    }
}
