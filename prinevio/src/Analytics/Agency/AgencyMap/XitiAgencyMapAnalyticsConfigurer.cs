/*
 * Maps the agency map page's tracker calls to AT Internet screen and action tags, registering them
 * in the constructor so that creating an instance is enough. The key strings match those of the
 * FollowAnalytics configurer for this page. Every tag is built once, when the type is first used.
 */
using SeldeTo.Analytics.Providers.AtInternet;

namespace prinevio.Sources.Analytics.Agency.AgencyMap
{

    public class XitiAgencyMapAnalyticsConfigurer
    {
        internal static readonly string SCREEN = Screens.Name("Agences", "Carte_agence");
        internal static readonly ActionTag CLICK_ON_BACK = Tags.Name("Agences", "Carte_agence", "Back").Navigation();
        /// <summary>
        /// Agency selection is tagged with Click(), the itinerary with Exit(), and back, search and
        /// geolocation with Navigation().
        /// </summary>
        internal static readonly ActionTag AGENCY_SELECTED = Tags.Name("Agences", "Carte_agence", "Detail_agence").Click();
        internal static readonly ActionTag CLICK_ON_NAVIGATE_TO = Tags.Name("Agences", "Carte_agence", "Itineraire").Exit();
        internal static readonly ActionTag CLICK_ON_SEARCH_AGENCY = Tags.Name("Agences", "Carte_agence", "Rechercher_agence").Navigation();
        internal static readonly ActionTag CLICK_ON_GEO_SEARCH = Tags.Name("Agences", "Carte_agence", "Geolocalisation").Navigation();

        private const string SOUS_CHAPITRE = "Carte_agence";

        private readonly IAtInternetFacade _atInternet;

        public XitiAgencyMapAnalyticsConfigurer(IAtInternetFacade atInternet)
        {
            _atInternet = atInternet;

            // Initialize relies on _atInternet, so it runs after the assignment.
            Initialize();
        }

        private void Initialize()
        {
            _atInternet.RegisterScreen("AgencyMapPageTracker.pageLaunched", SCREEN);
            _atInternet.RegisterEvent("AgencyMapPageTracker.goBackClicked", CLICK_ON_BACK);
            _atInternet.RegisterEvent("AgencyMapPageTracker.agencySelected", AGENCY_SELECTED);
            _atInternet.RegisterEvent("AgencyMapPageTracker.navigateToClicked", CLICK_ON_NAVIGATE_TO);
            _atInternet.RegisterEvent("AgencyMapPageTracker.searchPlaceClicked", CLICK_ON_SEARCH_AGENCY);
            _atInternet.RegisterEvent("AgencyMapPageTracker.geoSearchClicked", CLICK_ON_GEO_SEARCH);
        }
    }
}
