/*
 * Feeds the agency list page's FollowAnalytics event from tracker calls. RegisterTracker binds six
 * named calls to handlers that tag the screen and reset the count on launch, record the exit
 * action, keep the latest agency count and flag an error. The values gathered between launch and
 * exit are added to the outgoing event by AgencyListEvent.AsEvent.
 */
using System;
using SeldeTo.Analytics.Providers.FollowAnalytics;
using NormeZo.LoggerFacade;
using prinevio.Sources.Analytics.Agency.AgencyList.Event;
using prinevio.Sources.Analytics.Event;

namespace prinevio.Sources.Analytics.Agency.AgencyList
{
    /// <summary>
    /// Configurer pour le tracking du suivi analytics de la page de liste des agences.
    /// </summary>
    public class FollowAgencyListAnalyticsConfigurer
        : BaseEventAnalyticsConfigurer<IAgencyListEvent>
    {
        internal const string SCREEN = "Liste agences";

        /// <summary>
        /// The default factory creates AgencyListEvent. The second constructor passes any
        /// IAgencyListEvent factory on to the base.
        /// </summary>
        public FollowAgencyListAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics)
            : this(followAnalytics, () => new AgencyListEvent())
        {
        }

        public FollowAgencyListAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics, Func<IAgencyListEvent> eventFactory)
            : base(followAnalytics, eventFactory, SCREEN)
        {
        }

        protected override void RegisterTracker()
        {
            base.RegisterTracker();

            FollowAnalytics.RegisterScreen("AgencyListPageTracker.pageLaunched", OnPageLaunched);
            FollowAnalytics.RegisterEvent("AgencyListPageTracker.goBackClicked", OnBackClicked);
            FollowAnalytics.RegisterEvent("AgencyListPageTracker.onAgencySelected", OnAgencySelected);
            // Only this registration carries a value; the int reaches UpdateAgencyCount.
            FollowAnalytics.RegisterEvent<int>("AgencyListPageTracker.updateAgencyCount", UpdateAgencyCount);
            FollowAnalytics.RegisterEvent("AgencyListPageTracker.goToMapClicked", GoToMapClicked);
            FollowAnalytics.RegisterEvent("AgencyListPageTracker.agencyListHadError", OnAgencyListHadError);
        }

        internal void OnPageLaunched()
        {
            // Tags the screen, then zeroes the agency count for the new visit.
            FollowAnalytics.TagScreen(SCREEN);
            Event.InitializeEvent();
        }

        internal void OnBackClicked()
        {
            Event.SetExitAction(AgencyListExitActionType.Back);
        }

        internal void OnAgencySelected()
        {
            Event.SetExitAction(AgencyListExitActionType.AgencySelected);
        }

        internal void UpdateAgencyCount(int count)
        {
            // Passes on the latest count; each call replaces the previous value.
            Event.UpdateAgencyCount(count);
        }

        internal void GoToMapClicked()
        {
            Event.SetExitAction(AgencyListExitActionType.GoToMapClicked);
        }

        internal void OnAgencyListHadError()
        {
            // Only ever sets the flag to true; none of these handlers, nor
            // AgencyListEvent.InitializeEvent, sets it back to false.
            Event.HasBeenOnError = true;
        }
    }
}
