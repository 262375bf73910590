/*
 * Maps the agency detail page's tracker calls to AT Internet screen and action tags. The
 * constructor stores the facade and registers at once, so creating an instance is all the wiring
 * needed. The tracker keys match those used by the FollowAnalytics configurer for this page, and
 * each tag is built once, when the type is first used.
 */
using SeldeTo.Analytics.Providers.AtInternet;

namespace prinevio.Sources.Analytics.Agency.AgencyDetails
{
    public class XitiAgencyDetailsAnalyticsConfigurer
    {
        internal static readonly string SCREEN = Screens.Name("Agences", "Detail_agence");
        internal static readonly ActionTag CLICK_ON_BACK = Tags.Name("Agences", "Detail_agence", "Back").Navigation();
        /// <summary>
        /// The itinerary tag is built with Exit(), while back, agency search and geolocation use
        /// Navigation().
        /// </summary>
        internal static readonly ActionTag CLICK_ON_NAVIGATE_TO = Tags.Name("Agences", "Detail_agence", "Itineraire").Exit();
        internal static readonly ActionTag CLICK_ON_SEARCH_AGENCY = Tags.Name("Agences", "Detail_agence", "Rechercher_agence").Navigation();
        internal static readonly ActionTag CLICK_ON_GEO_SEARCH = Tags.Name("Agences", "Detail_agence", "Geolocalisation").Navigation();

        private const string SOUS_CHAPITRE = "Detail_agence";

        private readonly IAtInternetFacade _atInternet;

        public XitiAgencyDetailsAnalyticsConfigurer(IAtInternetFacade atInternet)
        {
            _atInternet = atInternet;

            // Registration runs only after the facade field is set, because Initialize reads
            // _atInternet.
            Initialize();
        }

        private void Initialize()
        {
            _atInternet.RegisterScreen("AgencyDetailsPageTracker.pageLaunched", SCREEN);
            _atInternet.RegisterEvent("AgencyDetailsPageTracker.goBackClicked", CLICK_ON_BACK);
            _atInternet.RegisterEvent("AgencyDetailsPageTracker.navigateToClicked", CLICK_ON_NAVIGATE_TO);
            _atInternet.RegisterEvent("AgencyDetailsPageTracker.searchPlaceClicked", CLICK_ON_SEARCH_AGENCY);
            _atInternet.RegisterEvent("AgencyDetailsPageTracker.geoSearchClicked", CLICK_ON_GEO_SEARCH);
        }
    }
}
