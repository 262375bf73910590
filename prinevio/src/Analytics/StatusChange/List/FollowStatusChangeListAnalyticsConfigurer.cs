/*
 * Tracks the status-change list screen for the follow-analytics provider by wiring three tracker
 * keys to handlers that update a shared per-screen event object. The page-launch handler tags the
 * screen and seeds that event with the view model's status-change infos. The back and
 * declaration-navigation handlers then record which exit action the user took. The event object
 * comes from the factory handed to the base class.
 */
using System;
using SeldeTo.Analytics.Providers.FollowAnalytics;
using prinevio.Sources.Analytics.Event;
using prinevio.Sources.Analytics.StatusChange.List.Event;
using prinevio.Sources.Pages.StatusChange.List;

namespace prinevio.Sources.Analytics.StatusChange.List
{
    public class FollowStatusChangeListAnalyticsConfigurer : BaseEventAnalyticsConfigurer<IStatusChangeListEvent>
    {
        internal const string SCREEN = "Changement Liste";

        /// <summary>
        /// Default construction supplies a factory that creates a StatusChangeListEvent; the second
        /// constructor lets a different factory be injected.
        /// </summary>
        public FollowStatusChangeListAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics) :
            this(followAnalytics, () => new StatusChangeListEvent())
        {
        }
        
        public FollowStatusChangeListAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics, Func<IStatusChangeListEvent> eventFactory) :
            base(followAnalytics, eventFactory, SCREEN)
        {
        }

        protected override void RegisterTracker()
        {
            FollowAnalytics.RegisterScreen<StatusChangeListViewModel>("StatusChangeListPageTracker.pageLaunched", OnPageLaunched);
            FollowAnalytics.RegisterEvent("StatusChangeListPageTracker.goBackClicked", OnBackClicked);
            FollowAnalytics.RegisterEvent<StatusChangeListExitActionType>("StatusChangeListPageTracker.navigateToStatusChangeDeclarationClicked", OnNavigateToStatusChangeDeclarationClicked);
        }

        internal void OnPageLaunched(StatusChangeListViewModel vm)
        {
            FollowAnalytics.TagScreen(SCREEN);
            Event.InitializeEvent(vm.StatusChangeInfos);
        }

        internal void OnBackClicked()
        {
            Event.SetExitAction(StatusChangeListExitActionType.Back);
        }

        internal void OnNavigateToStatusChangeDeclarationClicked(StatusChangeListExitActionType  exitActionType)
        {
            Event.SetExitAction(exitActionType);
        }
    }
}
