/*
 * Tags one exit event for the PIN confirmation screen, whose action is whichever of the cancel,
 * back or OK buttons was pressed last before leaving. The screen is registered under
 * CONFIRM_PINCODE_PAGE and the exit check compares against the same constant, so changing one
 * means changing both. Initialize ends with Reset, which creates the first event; handlers fired
 * before Initialize would find _exitEvent null.
 */
using SeldeTo.Analytics.Navigation;
using SeldeTo.Analytics.Providers.FollowAnalytics;
using prinevio.Sources.Pages.Auth.PinCode.Create;
using static SeldeTo.Analytics.Providers.FollowAnalytics.FollowAnalyticsEvent;

namespace prinevio.Sources.Analytics.Auth.PinCode
{
    public class FollowConfirmPinCodeAnalyticsConfigurer : BaseFollowAnalyticsConfigurer
    {
        public const string CONFIRM_PINCODE_PAGE = "Confirmation code secret";

        private const string EVT_ON_LEAVING_CONFIRM_PINCODE = "Confirmation code secret";

        private FollowAnalyticsEvent _exitEvent;

        public FollowConfirmPinCodeAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics) : base(followAnalytics)
        {
        }

        public override void Initialize()
        {
            base.Initialize();

            // Screens
            FollowAnalytics.RegisterScreen("ConfirmCreatePinCodePageTracker.pageLaunched", CONFIRM_PINCODE_PAGE);

            // Events
            FollowAnalytics.RegisterEvent<ConfirmCreatePinCodePageViewModel>("ConfirmCreatePinCodePageTracker.cancelButtonClicked", HandlePinCodeCreationCancelled);
            // Each handler overwrites ExitAction, so pressing cancel and then back reports "Back".
            FollowAnalytics.RegisterEvent<ConfirmCreatePinCodePageViewModel>("ConfirmCreatePinCodePageTracker.backButtonClicked", HandleGoBack);
            FollowAnalytics.RegisterEvent<ConfirmCreatePinCodePageViewModel>("ConfirmCreatePinCodePageTracker.okButtonClicked", HandlePinCodeConfirmed);

            Reset();
        }

        public override void HandleScreenExiting(object sender, ScreenChangedEventArgs e)
        {
            if (e.Info.ScreenName == CONFIRM_PINCODE_PAGE)
            {
                // The destination screen goes into the tag before Reset discards the event, so
                // each visit is reported once.
                TagExitEvent(_exitEvent, e.Info.DestScreenName);
                Reset();
            }
        }

        public void HandlePinCodeConfirmed(ConfirmCreatePinCodePageViewModel vm)
            => _exitEvent.ExitAction = "Confirmer";

        public void HandleGoBack(ConfirmCreatePinCodePageViewModel vm)
            => _exitEvent.ExitAction = "Back";

        public void HandlePinCodeCreationCancelled(ConfirmCreatePinCodePageViewModel vm)
            => _exitEvent.ExitAction = "Annuler";

        private void Reset()
            => _exitEvent = new FollowAnalyticsEvent(EVT_ON_LEAVING_CONFIRM_PINCODE);
    }
}
