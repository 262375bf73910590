/*
 * Tracks the account choice page for FollowAnalytics by recording which button the user pressed as
 * the exit action of an event held by the base configurer. RegisterTracker wires each tracker key
 * to a handler. The launch handler tags the screen, and the click handlers only set the exit
 * action, leaving when and how the event is sent to the base class. A factory given to the
 * constructor picks the event type.
 */
using prinevio.Sources.Analytics.Event;
using prinevio.Sources.Analytics.Login.Valteren.Event;
using prinevio.Sources.Pages.Login.Valteren;
using SeldeTo.Analytics.Providers.FollowAnalytics;
using System;

namespace prinevio.Sources.Analytics.Login.Valteren
{
    public class FollowAccountChoiceAnalyticsConfigurer : BaseEventAnalyticsConfigurer<IAccountChoiceEvent>
    {
        /// <summary>
        /// Passed to the base as the screen name and used to tag the screen at launch.
        /// </summary>
        internal const string SCREEN = "Choix compte";

        /// <summary>
        /// Supplies a factory that creates AccountChoiceEvent instances. The second constructor
        /// lets a caller inject any other IAccountChoiceEvent factory.
        /// </summary>
        public FollowAccountChoiceAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics) 
            : this(followAnalytics, () => new AccountChoiceEvent())
        {}

        public FollowAccountChoiceAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics, Func<IAccountChoiceEvent> eventFactory)
            : base(followAnalytics, eventFactory, SCREEN)
        { }

        protected override void RegisterTracker()
        {
            FollowAnalytics.RegisterScreen<AccountChoicePageViewModel>("AccountChoicePageTracker.PageLaunched", OnPageLaunched);
            FollowAnalytics.RegisterEvent<AccountChoicePageViewModel>("AccountChoicePageTracker.BackClicked", OnBackClicked);
            FollowAnalytics.RegisterEvent<AccountChoicePageViewModel>("AccountChoicePageTracker.ChangeAccountClicked", OnChangeAccountClicked);
            FollowAnalytics.RegisterEvent<AccountChoicePageViewModel>("AccountChoicePageTracker.ConfirmAccountClicked", OnConfirmAccountClicked);
        }

        internal void OnPageLaunched(AccountChoicePageViewModel vm)
        {
            FollowAnalytics.TagScreen(SCREEN);
        }

        /// <summary>
        /// Each click handler overwrites the exit action, so if several fire before the event is
        /// sent, the last one wins.
        /// </summary>
        internal void OnBackClicked(AccountChoicePageViewModel vm)
        {
            Event.SetExitAction(AccountChoiceExitActionType.Back);
        }

        internal void OnChangeAccountClicked(AccountChoicePageViewModel vm)
        {
            Event.SetExitAction(AccountChoiceExitActionType.ChangeAccount);
        }

        internal void OnConfirmAccountClicked(AccountChoicePageViewModel vm)
        {
            Event.SetExitAction(AccountChoiceExitActionType.ConfirmAccount);
        }
    }
}
