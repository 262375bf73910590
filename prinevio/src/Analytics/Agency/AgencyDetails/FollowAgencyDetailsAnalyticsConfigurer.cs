/*
 * Turns the agency detail page's tracker calls into FollowAnalytics data. RegisterTracker binds
 * five named tracker calls to handlers. The launch handler seeds the page event with whether the
 * agency is the user's own, then tags the screen. Each click handler records which way the user
 * left the page. Choosing the itinerary also notifies the shared map-external-app tracker, so that
 * action is counted there as well as in this page's event.
 */
using System;
using SeldeTo.Analytics.Providers.FollowAnalytics;

using NormeZo.LoggerFacade;
using prinevio.Sources.Analytics.Agency.AgencyDetails.Event;
using prinevio.Sources.Analytics.Event;
using prinevio.Sources.Analytics.MapExternalApp;

namespace prinevio.Sources.Analytics.Agency.AgencyDetails
{
    /// <summary>
    /// Configurer pour le tracking du suivi analytics de la page de detail d'une agence.
    /// </summary>
    public class FollowAgencyDetailsAnalyticsConfigurer
        : BaseEventAnalyticsConfigurer<IAgencyDetailsEvent>
    {
        /// <summary>
        /// Screen label given to the base constructor and reused by TagScreen on every page launch.
        /// </summary>
        internal const string SCREEN = "Détail agence";

        private readonly IMapExternalAppTracker _mapExternalAppTracker;

        /// <summary>
        /// The factory handed to the base creates AgencyDetailsEvent instances. The second
        /// constructor accepts any other IAgencyDetailsEvent factory.
        /// </summary>
        public FollowAgencyDetailsAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics, IMapExternalAppTracker mapExternalAppTracker)
            : this(followAnalytics, mapExternalAppTracker, () => new AgencyDetailsEvent())
        {
        }

        public FollowAgencyDetailsAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics, IMapExternalAppTracker mapExternalAppTracker, Func<IAgencyDetailsEvent> eventFactory)
            : base(followAnalytics, eventFactory, SCREEN)
        {
            _mapExternalAppTracker = mapExternalAppTracker;
        }

        /// <summary>
        /// Calls the base registration first, then adds this page's handlers. The pageLaunched call
        /// carries a bool that reaches OnPageLaunched as isUserAgency.
        /// </summary>
        protected override void RegisterTracker()
        {
            base.RegisterTracker();
            FollowAnalytics.RegisterScreen<bool>("AgencyDetailsPageTracker.pageLaunched", OnPageLaunched);
            FollowAnalytics.RegisterEvent("AgencyDetailsPageTracker.goBackClicked", OnBackClicked);
            FollowAnalytics.RegisterEvent("AgencyDetailsPageTracker.navigateToClicked", OnNavigateToClicked);
            FollowAnalytics.RegisterEvent("AgencyDetailsPageTracker.searchPlaceClicked", OnSearchPlaceClicked);
            FollowAnalytics.RegisterEvent("AgencyDetailsPageTracker.geoSearchClicked", OnGeoSearchClicked);
        }

        internal void OnPageLaunched(bool isUserAgency)
        {
            // The event is initialized from the launch flag before the screen tag is sent, so this
            // visit's state is set first.
            Event.InitializeEvent(isUserAgency);
            FollowAnalytics.TagScreen(SCREEN);
        }

        internal void OnBackClicked()
        {
            Event.SetExitAction(AgencyDetailsExitActionType.Back);
        }

        internal void OnNavigateToClicked()
        {
            Event.SetExitAction(AgencyDetailsExitActionType.NavigateTo);
            // Besides setting the exit action, the itinerary choice is reported to the
            // map-external-app tracker. This is the only handler in the class that uses a second
            // tracker.
            _mapExternalAppTracker.MapExternalAppOpened();
        }

        internal void OnSearchPlaceClicked()
        {
            Event.SetExitAction(AgencyDetailsExitActionType.SearchPlace);
        }

        internal void OnGeoSearchClicked()
        {
            Event.SetExitAction(AgencyDetailsExitActionType.GeoSearch);
        }
    }
}
