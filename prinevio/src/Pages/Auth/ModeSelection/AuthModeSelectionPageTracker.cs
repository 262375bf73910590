/*
 * Reports analytics for the auth mode selection page through an injected proxy, with one method
 * per user action. Each method sends its own fixed key along with the view model. A page launch is
 * logged as both a screen view and an event, while each button click is logged only as an event.
 * The methods are virtual, so a subclass can change or suppress any report.
 */
using SeldeTo.Analytics;

namespace prinevio.Sources.Pages.Auth.ModeSelection
{
    public class AuthModeSelectionPageTracker
    {
        readonly IAnalyticsProxy _proxy;

        public const string PageLaunchedKey = "AuthModeSelectionPageTracker.pageLaunched";
        public const string CancelButtonClickedKey = "AuthModeSelectionPageTracker.cancelButtonClicked";
        public const string UseFingerprintButtonClickedKey = "AuthModeSelectionPageTracker.useFingerprintButtonClicked";
        public const string UsePincodeButtonClickedKey = "AuthModeSelectionPageTracker.usePincodeButtonClicked";

        public AuthModeSelectionPageTracker(IAnalyticsProxy proxy)
        {
            _proxy = proxy;
        }

        public virtual void PageLaunched(AuthModeSelectionViewModelBase vm)
        {
            // The screen view and the event share one key, so a launch appears under that name in
            // both reports.
            _proxy.Screen(PageLaunchedKey, vm);
            _proxy.Event(PageLaunchedKey, vm);
        }

        public virtual void CancelButtonClicked(AuthModeSelectionViewModelBase vm)
        {
            _proxy.Event(CancelButtonClickedKey, vm);
        }

        public virtual void UseFingerprintButtonClicked(AuthModeSelectionViewModelBase vm)
        {
            _proxy.Event(UseFingerprintButtonClickedKey, vm);
        }

        public virtual void UsePincodeButtonClicked(AuthModeSelectionViewModelBase vm)
        {
            _proxy.Event(UsePincodeButtonClickedKey, vm);
        }
    }
}
