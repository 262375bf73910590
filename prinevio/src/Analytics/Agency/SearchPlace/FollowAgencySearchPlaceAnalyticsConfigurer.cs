/*
 * Feeds the agency search page's FollowAnalytics event. RegisterTracker binds five tracker calls.
 * The launch handler tags the screen and clears the event flags. The place and geolocation
 * handlers record the exit action together with whether the search was geolocated, and the
 * geolocation result arrives separately as a bool that the event stores as an error flag.
 */
using System;
using NormeZo.LoggerFacade;
using prinevio.Sources.Analytics.Agency.SearchPlace.Event;
using prinevio.Sources.Analytics.Event;

using SeldeTo.Analytics.Providers.FollowAnalytics;

namespace prinevio.Sources.Analytics.Agency.SearchPlace
{
    /// <summary>
    /// Configurer pour le tracking du suivi analytics de la page de recherche des agences par autocomplétion / géoloc.
    /// </summary>
    public class FollowAgencySearchPlaceAnalyticsConfigurer
        : BaseEventAnalyticsConfigurer<IAgencySearchPlaceEvent>
    {
        /// <summary>
        /// Clé de screen FollowAnalytics
        /// </summary>
        internal const string SCREEN = "Recherche Agence";

        public FollowAgencySearchPlaceAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics)
            : this(followAnalytics, () => new AgencySearchPlaceEvent())
        {
        }

        /// <summary>
        /// The second constructor accepts any IAgencySearchPlaceEvent factory; the first supplies
        /// AgencySearchPlaceEvent.
        /// </summary>
        public FollowAgencySearchPlaceAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics, Func<IAgencySearchPlaceEvent> eventFactory)
            : base(followAnalytics, eventFactory, SCREEN)
        {
        }

        protected override void RegisterTracker()
        {
            base.RegisterTracker();
            FollowAnalytics.RegisterScreen("AgencySearchPlacePageTracker.pageLaunched", OnPageLaunched);
            FollowAnalytics.RegisterEvent("AgencySearchPlacePageTracker.goBackClicked", OnBackClicked);
            FollowAnalytics.RegisterEvent("AgencySearchPlacePageTracker.onPlaceSelected", OnPlaceSelected);
            FollowAnalytics.RegisterEvent("AgencySearchPlacePageTracker.onGeoSearchButtonClicked", OnGeoSearchStarted);
            // Only the result call carries a value: the bool success of the geolocation.
            FollowAnalytics.RegisterEvent<bool>("AgencySearchPlacePageTracker.onGeolocationResult", OnGeolocalisationEnded);
        }

        internal void OnPageLaunched()
        {
            FollowAnalytics.TagScreen(SCREEN);
            Event.InitializeEvent();
        }

        internal void OnBackClicked()
        {
            Event.SetExitAction(AgencySearchPlaceExitActionType.Back);
        }

        internal void OnPlaceSelected()
        {
            Event.SetExitAction(AgencySearchPlaceExitActionType.SelectPlace);
            // The exit action and the geosearch flag are set together, so they stay consistent
            // when the user switches from geolocation to picking a place.
            Event.SetIsGeoSearch(false);
        }

        internal void OnGeoSearchStarted()
        {
            Event.SetExitAction(AgencySearchPlaceExitActionType.GeoSearch);
            // The exit action is set as soon as the button is pressed, before any result; the
            // outcome comes later through OnGeolocalisationEnded.
            Event.SetIsGeoSearch(true);
        }

        internal void OnGeolocalisationEnded(bool success)
        {
            // A true value means success, which the event stores as no error.
            Event.UpdateGeolocationResult(success);
        }

    }
}
