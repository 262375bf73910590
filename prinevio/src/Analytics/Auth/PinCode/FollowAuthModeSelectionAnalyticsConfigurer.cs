/*
 * Records how the user leaves the security-mode selection screen. One FollowAnalyticsEvent
 * collects whether fingerprint selection was offered and which button was pressed last, and it is
 * tagged with the destination screen when this screen is exited. Handlers are registered by
 * tracker event name in Initialize, which ends with Reset. _exitEvent is null until then, so
 * Initialize must run before any handler fires. After each tagging, Reset swaps in a fresh event
 * so the next visit starts empty.
 */
using SeldeTo.Analytics.Navigation;
using SeldeTo.Analytics.Providers.FollowAnalytics;
using prinevio.Sources.Pages.Auth.ModeSelection;
using prinevio.Sources.Pages.Auth.ModeSelection.Fingerprint;
using static SeldeTo.Analytics.Providers.FollowAnalytics.FollowAnalyticsEvent;

namespace prinevio.Sources.Analytics.Auth.PinCode
{
    public class FollowAuthModeSelectionAnalyticsConfigurer : BaseFollowAnalyticsConfigurer
    {
        private const string SCREEN_NAME = "Choix type sécurité";

        private const string EVT_ON_LEAVING = "Choix type sécurité";
        private const string PARAM_TOUCHID_STATE = "Avec touchID configuré";

        private FollowAnalyticsEvent _exitEvent;

        public FollowAuthModeSelectionAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics) : base(followAnalytics)
        {
        }

        public override void Initialize()
        {
            base.Initialize();

            FollowAnalytics.RegisterScreen("AuthModeSelectionPageTracker.pageLaunched", SCREEN_NAME);

            FollowAnalytics.RegisterEvent<AuthModeSelectionViewModelBase>("AuthModeSelectionPageTracker.pageLaunched", HandlePageLaunched);
            FollowAnalytics.RegisterEvent<AuthModeSelectionViewModelBase>("AuthModeSelectionPageTracker.cancelButtonClicked", HandlePinCodeCreationCancelled);
            FollowAnalytics.RegisterEvent<AuthModeSelectionViewModelBase>("AuthModeSelectionPageTracker.usePincodeButtonClicked", HandlePinCodeSelected);
            FollowAnalytics.RegisterEvent<AuthModeSelectionViewModelBase>("AuthModeSelectionPageTracker.useFingerprintButtonClicked", HandleFingerprintSelected);

            Reset();
        }

        public override void HandleScreenExiting(object sender, ScreenChangedEventArgs e)
        {
            // Exits from other screens also arrive here, hence the name check.
            if (e.Info.ScreenName == SCREEN_NAME)
            {
                TagExitEvent(_exitEvent, e.Info.DestScreenName);
                Reset();
            }
        }

        /// <summary>
        /// The flag depends only on the view model's runtime type: a
        /// FingerprintModeSelectionPageViewModel gives "Oui", and any other subtype gives "Non".
        /// </summary>
        public void HandlePageLaunched(AuthModeSelectionViewModelBase vm)
            => _exitEvent[PARAM_TOUCHID_STATE] = vm is FingerprintModeSelectionPageViewModel ? "Oui" : "Non";

        public void HandlePinCodeSelected(AuthModeSelectionViewModelBase vm)
        {
            if (vm is FingerprintModeSelectionPageViewModel)
                _exitEvent.ExitAction = "Choisir un code secret";
            else
                _exitEvent.ExitAction = "Poursuivre";
        }

        public void HandleFingerprintSelected(AuthModeSelectionViewModelBase vm)
        {
            // On a non-fingerprint view model this leaves ExitAction unchanged, so an earlier
            // action, or none, is reported.
            if (vm is FingerprintModeSelectionPageViewModel)
                _exitEvent.ExitAction = "Activer le touchID";
        }

        public void HandlePinCodeCreationCancelled(AuthModeSelectionViewModelBase vm)
            => _exitEvent.ExitAction = "Annuler";

        private void Reset()
            => _exitEvent = new FollowAnalyticsEvent(EVT_ON_LEAVING);
    }
}
