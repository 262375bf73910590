/*
 * Turns user actions on the informations page into analytics calls. Each method forwards a fixed
 * key constant and the view model to the injected proxy. Page launch is reported as a screen and
 * every other action as an event. Two methods also pass one extra value: the chosen auth mode or
 * the notification consent flag.
 */
using SeldeTo.Analytics;
using prinevio.Sources.Services.Auth;

namespace prinevio.Sources.Pages.Informations
{
    public class InformationsPageTracker : IInformationPageTracker
    {
        /// <summary>
        /// Public constants, so the exact names sent to the proxy can be read from outside the
        /// class; the prefix text differs between the first seven keys and the last five.
        /// </summary>
        public const string PageLaunchedKey = "InformationsPageTracker.pageLaunched";
        public const string FeedbackClickedKey = "InformationsPageTracker.feedbackClicked";
        public const string BackClickedKey = "InformationsPageTracker.backClicked";
        public const string CguClickedKey = "InformationsPageTracker.cguClicked";
        public const string ReportAnIssueClickedKey = "InformationsPageTracker.reportAnIssueClicked";
        public const string LogoutClickedKey = "InformationsPageTracker.logoutClicked";
        public const string SwitchUserClickedKey = "InformationsPageTracker.switchUserClicked";
        public const string ChangeSecretCodeClickedKey = "IInformationPageTracker.changeSecretCodeClicked";
        public const string ChangeAuthModeClickedKey = "IInformationPageTracker.changeAuthModeClicked";
        public const string AuthModeChangedKey = "IInformationPageTracker.authModeChanged";
        public const string AuthModeChangeCanceledKey = "IInformationPageTracker.authModeChangeCanceled";
        public const string NotificationSwitchedKey = "IInformationPageTracker.notificationSwitched";
        
        /// <summary>
        /// Single sink for all tracking calls, stored as given by the constructor with no null
        /// check.
        /// </summary>
        private readonly IAnalyticsProxy _proxy;

        public InformationsPageTracker(IAnalyticsProxy proxy)
        {
            _proxy = proxy;
        }

        /// <summary>
        /// Uses Screen rather than Event, so the page launch is recorded as a screen display and
        /// not as an action.
        /// </summary>
        public virtual void PageLaunched(InformationsViewModel vm)
        {
            _proxy.Screen(PageLaunchedKey, vm);
        }

        public virtual void FeedbackClicked(InformationsViewModel vm)
        {
            _proxy.Event(FeedbackClickedKey, vm);
        }

        public virtual void BackClicked(InformationsViewModel vm)
        {
            _proxy.Event(BackClickedKey, vm);
        }

        public virtual void CguClicked(InformationsViewModel vm)
        {
            _proxy.Event(CguClickedKey, vm);
        }

        public virtual void LogoutClicked(InformationsViewModel vm)
        {
            _proxy.Event(LogoutClickedKey, vm);
        }

        public virtual void ReportAnIssueClicked(InformationsViewModel vm)
        {
            _proxy.Event(ReportAnIssueClickedKey, vm);
        }

        public virtual void SwitchUserClicked(InformationsViewModel vm)
        {
            _proxy.Event(SwitchUserClickedKey, vm);
        }

        public virtual void ChangeSecretCodeClicked(InformationsViewModel vm)
        {
            _proxy.Event(ChangeSecretCodeClickedKey, vm);
        }

        public virtual void ChangeAuthModeClicked(InformationsViewModel vm)
        {
            _proxy.Event(ChangeAuthModeClickedKey, vm);
        }

        /// <summary>
        /// The mode returned by the auth mode manager is sent to the proxy as a third argument
        /// after the view model.
        /// </summary>
        public virtual void AuthModeChanged(InformationsViewModel vm, LocalAuthMode mode)
        {
            _proxy.Event(AuthModeChangedKey, vm, mode);
        }

        public virtual void AuthModeChangeCanceled(InformationsViewModel vm)
        {
            _proxy.Event(AuthModeChangeCanceledKey, vm);
        }

        /// <summary>
        /// isConsented is the notification state after the change, as the view model reads it back
        /// from the push notification manager.
        /// </summary>
        public virtual void NotificationSwitched(InformationsViewModel vm, bool isConsented)
        {
            _proxy.Event(NotificationSwitchedKey, vm, isConsented);
        }
    }
}
