/*
 * Sends analytics for the change-mode popup. Launching the popup is reported as a screen through
 * the proxy, while the cancel and change buttons are reported as events. Each call uses its own
 * key constant and passes the popup's view model alongside it.
 */
using prinevio.Sources.Pages.Auth.ModeSelection.ChangeModePopup;
using SeldeTo.Analytics;

namespace prinevio.Sources.Pages.Auth.ModeSelection.ChangeModePopup
{
    public class AuthModeChangePopupTracker
    {
        public const string PopupLaunchedKey = "AuthModeChangePopupTracker.popupLaunched";
        public const string CancelButtonClickedKey = "AuthModeChangePopupTracker.cancelButtonClicked";
        public const string ChangeButtonClickedKey = "AuthModeChangePopupTracker.changeButtonClicked";

        /// <summary>
        /// The only dependency; each method forwards exactly one call to it.
        /// </summary>
        private readonly IAnalyticsProxy _proxy;

        public AuthModeChangePopupTracker(IAnalyticsProxy proxy)
        {
            _proxy = proxy;
        }

        public virtual void PopupLaunched(AuthModeChangePopupViewModel vm)
        {
            _proxy.Screen(PopupLaunchedKey, vm);
        }

        public virtual void CancelButtonClicked(AuthModeChangePopupViewModel vm)
        {
            _proxy.Event(CancelButtonClickedKey, vm);
        }

        public void ChangeButtonClicked(AuthModeChangePopupViewModel vm)
        {
            _proxy.Event(ChangeButtonClickedKey, vm);
        }
    }
}
