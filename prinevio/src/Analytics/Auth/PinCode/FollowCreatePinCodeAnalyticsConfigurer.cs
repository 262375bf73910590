/*
 * Tags an exit event for the PIN creation screen, with ExitAction set to "Valider" or "Annuler" by
 * the last matching button pressed before the screen is left. The screen name registered in
 * Initialize is the one HandleScreenExiting matches, and Reset replaces the event after each
 * tagging so one visit gives one event. Leaving without pressing either button tags an event with
 * no action set here.
 */
using SeldeTo.Analytics.Navigation;
using SeldeTo.Analytics.Providers.FollowAnalytics;
using prinevio.Sources.Pages.Auth.PinCode.Create;
using static SeldeTo.Analytics.Providers.FollowAnalytics.FollowAnalyticsEvent;

namespace prinevio.Sources.Analytics.Auth.PinCode
{
    public class FollowCreatePinCodeAnalyticsConfigurer : BaseFollowAnalyticsConfigurer
    {
        public const string CREATE_PINCODE_PAGE = "Choix code secret";

        private const string EVT_ON_LEAVING_CREATE_PINCODE = "Choix code secret";

        private FollowAnalyticsEvent _exitEvent;

        public FollowCreatePinCodeAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics) : base(followAnalytics)
        {
        }

        public override void Initialize()
        {
            base.Initialize();

            // Screens
            FollowAnalytics.RegisterScreen("CreatePinCodePageTracker.pageLaunched", CREATE_PINCODE_PAGE);

            // Events
            FollowAnalytics.RegisterEvent<CreatePinCodePageViewModel>("CreatePinCodePageTracker.cancelButtonClicked", HandlePinCodeCreationCancelled);
            FollowAnalytics.RegisterEvent<CreatePinCodePageViewModel>("CreatePinCodePageTracker.okButtonClicked", HandlePinCodeValidated);

            // Creates the first event; the handlers rely on _exitEvent being non-null.
            Reset();
        }

        public override void HandleScreenExiting(object sender, ScreenChangedEventArgs e)
        {
            if (e.Info.ScreenName == CREATE_PINCODE_PAGE)
            {
                TagExitEvent(_exitEvent, e.Info.DestScreenName);
                Reset();
            }
        }

        public void HandlePinCodeValidated(CreatePinCodePageViewModel vm)
            => _exitEvent.ExitAction = "Valider";

        public void HandlePinCodeCreationCancelled(CreatePinCodePageViewModel vm)
            => _exitEvent.ExitAction = "Annuler";

        private void Reset()
            => _exitEvent = new FollowAnalyticsEvent(EVT_ON_LEAVING_CREATE_PINCODE);
    }
}
