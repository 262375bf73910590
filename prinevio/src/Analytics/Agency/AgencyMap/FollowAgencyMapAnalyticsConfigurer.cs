/*
 * Turns the agency map page's tracker calls into FollowAnalytics data. RegisterTracker binds six
 * calls. The launch handler tags the screen and zeroes the selection count, agency taps raise that
 * count, and the remaining handlers record how the user left. Choosing the itinerary also tells
 * the shared map-external-app tracker that an external map app was opened.
 */
using System;
using SeldeTo.Analytics.Providers.FollowAnalytics;

using NormeZo.LoggerFacade;
using prinevio.Sources.Analytics.Agency.AgencyMap.Event;
using prinevio.Sources.Analytics.Event;
using prinevio.Sources.Analytics.MapExternalApp;

namespace prinevio.Sources.Analytics.Agency.AgencyMap
{
    /// <summary>
    /// Configurer pour le tracking du suivi analytics de la page de carte des agences.
    /// </summary>
    public class FollowAgencyMapAnalyticsConfigurer
        : BaseEventAnalyticsConfigurer<IAgencyMapEvent>
    {
        internal const string SCREEN = "Carte agence(s)";

        private readonly IMapExternalAppTracker _mapExternalAppTracker;

        public FollowAgencyMapAnalyticsConfigurer(IFollowAnalyticsFacade analytics, IMapExternalAppTracker mapExternalAppTracker)
            : this(analytics, mapExternalAppTracker, () => new AgencyMapEvent())
        {
        }

        /// <summary>
        /// The event factory goes to the base class; only the map-external-app tracker is kept
        /// here.
        /// </summary>
        public FollowAgencyMapAnalyticsConfigurer(IFollowAnalyticsFacade analytics, IMapExternalAppTracker mapExternalAppTracker, Func<IAgencyMapEvent> eventFactory)
            : base(analytics, eventFactory, SCREEN)
        {
            _mapExternalAppTracker = mapExternalAppTracker;
        }

        /// <summary>
        /// Base registration runs first, then this page's six handlers, none of which takes an
        /// argument.
        /// </summary>
        protected override void RegisterTracker()
        {
            base.RegisterTracker();
            FollowAnalytics.RegisterScreen("AgencyMapPageTracker.pageLaunched", OnPageLaunched);
            FollowAnalytics.RegisterEvent("AgencyMapPageTracker.goBackClicked", OnBackClicked);
            FollowAnalytics.RegisterEvent("AgencyMapPageTracker.agencySelected", OnAgencySelected);
            FollowAnalytics.RegisterEvent("AgencyMapPageTracker.navigateToClicked", OnNavigateToClicked);
            FollowAnalytics.RegisterEvent("AgencyMapPageTracker.searchPlaceClicked", OnSearchPlaceClicked);
            FollowAnalytics.RegisterEvent("AgencyMapPageTracker.geoSearchClicked", OnGeoSearchClicked);
        }

        internal void OnPageLaunched()
        {
            FollowAnalytics.TagScreen(SCREEN);
            // Zeroes the selection count so that only taps from this visit are sent.
            Event.InitializeEvent();
        }

        internal void OnBackClicked()
        {
            Event.SetExitAction(AgencyMapExitActionType.Back);
        }

        internal void OnAgencySelected()
        {
            // Only raises the count; no exit action is recorded for a selection.
            Event.IncrementAgencySelectedCount();
        }

        internal void OnNavigateToClicked()
        {
            Event.SetExitAction(AgencyMapExitActionType.NavigateTo);
            // As on the detail page, the exit action goes to this event and the external-app
            // opening goes to the shared tracker.
            _mapExternalAppTracker.MapExternalAppOpened();
        }

        internal void OnSearchPlaceClicked()
        {
            Event.SetExitAction(AgencyMapExitActionType.SearchPlace);
        }

        internal void OnGeoSearchClicked()
        {
            Event.SetExitAction(AgencyMapExitActionType.GeoSearch);
        }
    }
}
