/*
 * Reports how the user leaves the PIN verification screen as one follow analytics event whose
 * ExitAction is the last outcome seen: cancel, forgotten code, invalid code or correct code. The
 * handlers overwrite one shared event, and HandleScreenExiting tags it with the destination screen
 * and then calls Reset so the next visit starts fresh. Initialize must run first because its final
 * Reset creates the event. The constants and handlers are internal, so other code in the assembly
 * can reuse the strings and call the handlers directly.
 */
using SeldeTo.Analytics.Navigation;
using SeldeTo.Analytics.Providers.FollowAnalytics;
using prinevio.Sources.Pages.Auth.PinCode.Verify;
using static SeldeTo.Analytics.Providers.FollowAnalytics.FollowAnalyticsEvent;

namespace prinevio.Sources.Analytics.Auth.PinCode
{
    public class FollowVerifyPinCodeAnalyticsConfigurer : BaseFollowAnalyticsConfigurer
    {
        /// <summary>
        /// The screen and the event share one string, and the exit check compares screen names
        /// against this constant.
        /// </summary>
        internal const string VERIFY_PINCODE_SCREEN = "Confirmation authentification code secret";

        internal const string EVENT_NAME = "Confirmation authentification code secret";

        internal const string FORGOTTEN_CODE_EXIT_ACTION = "Code oublié";
        internal const string INVALID_CODE_EXIT_ACTION = "Code incorrect";
        internal const string CORRECT_CODE_EXIT_ACTION = "Code correct";

        private FollowAnalyticsEvent _exitEvent;

        public FollowVerifyPinCodeAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics) : base(followAnalytics)
        {
        }

        public override void Initialize()
        {
            base.Initialize();

            // Screen
            FollowAnalytics.RegisterScreen("VerifyPinCodePageTracker.pageLaunched", VERIFY_PINCODE_SCREEN);

            // Events
            FollowAnalytics.RegisterEvent<IVerifyPinCodePageViewModel>("VerifyPinCodePageTracker.cancelButtonClicked", HandlePinCodeVerificationCancelled);
            FollowAnalytics.RegisterEvent<IVerifyPinCodePageViewModel>("VerifyPinCodePageTracker.forgottenCodeButtonClicked", HandlePinCodeForgotten);
            // Invalid and correct entries both overwrite ExitAction. Two wrong codes followed by a
            // right one leave "Code correct", while leaving right after a wrong code reports "Code
            // incorrect".
            FollowAnalytics.RegisterEvent<IVerifyPinCodePageViewModel>("VerifyPinCodePageTracker.invalidCodeEntered", HandleInvalidPinCodeEntered);
            FollowAnalytics.RegisterEvent<IVerifyPinCodePageViewModel>("VerifyPinCodePageTracker.correctCodeEntered", HandleCorrectPinCodeEntered);

            Reset();
        }

        public override void HandleScreenExiting(object sender, ScreenChangedEventArgs e)
        {
            if (e.Info.ScreenName == VERIFY_PINCODE_SCREEN)
            {
                TagExitEvent(_exitEvent, e.Info.DestScreenName);
                Reset();
            }
        }

        internal void HandlePinCodeVerificationCancelled(IVerifyPinCodePageViewModel vm)
            => _exitEvent.ExitAction = "Annuler";

        internal void HandlePinCodeForgotten(IVerifyPinCodePageViewModel vm)
            => _exitEvent.ExitAction = FORGOTTEN_CODE_EXIT_ACTION;

        internal void HandleInvalidPinCodeEntered(IVerifyPinCodePageViewModel vm)
            => _exitEvent.ExitAction = INVALID_CODE_EXIT_ACTION;

        internal void HandleCorrectPinCodeEntered(IVerifyPinCodePageViewModel vm)
            => _exitEvent.ExitAction = CORRECT_CODE_EXIT_ACTION;

        private void Reset()
            => _exitEvent = new FollowAnalyticsEvent(EVENT_NAME);
    }
}
