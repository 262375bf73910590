/*
 * Turns each user action on the account choice page into an analytics call through the injected
 * proxy, under one fixed key per action. The view model calls these methods as the page appears
 * and as its commands run.
 */
using SeldeTo.Analytics;

namespace prinevio.Sources.Pages.Login.Valteren
{
    public class AccountChoicePageTracker : IAccountChoicePageTracker
    {
        public const string PageLaunchedKey = "AccountChoicePageTracker.PageLaunched";
        public const string BackClickedKey = "AccountChoicePageTracker.BackClicked";
        public const string ChangeAccountClickedKey = "AccountChoicePageTracker.ChangeAccountClicked";
        public const string ConfirmAccountClickedKey = "AccountChoicePageTracker.ConfirmAccountClicked";

        readonly IAnalyticsProxy _proxy;

        public AccountChoicePageTracker(IAnalyticsProxy proxy)
        {
            _proxy = proxy;
        }

        /// <summary>
        /// PageLaunched is reported with Screen, as a screen view, while the three click methods
        /// use Event; each passes the view model itself alongside the key.
        /// </summary>
        public void PageLaunched(AccountChoicePageViewModel vm)
            => _proxy.Screen(PageLaunchedKey, vm);

        public void BackClicked(AccountChoicePageViewModel vm)
               => _proxy.Event(BackClickedKey, vm);

        public void ChangeAccountClicked(AccountChoicePageViewModel vm)
               => _proxy.Event(ChangeAccountClickedKey, vm);

        public void ConfirmAccountClicked(AccountChoicePageViewModel vm)
               => _proxy.Event(ConfirmAccountClickedKey, vm);
    }
}
