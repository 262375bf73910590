/*
 * Registers the agency list page's tracker calls with AT Internet as soon as an instance is
 * created. The launch call maps to the list screen, while back, agency choice and the map button
 * map to prebuilt navigation tags. Only these four keys are registered here.
 */
using SeldeTo.Analytics.Providers.AtInternet;

namespace prinevio.Sources.Analytics.Agency.AgencyList
{

    public class XitiAgencyListAnalyticsConfigurer
    {
        internal static readonly string SCREEN = Screens.Name("Agences", "Liste_agences");
        internal static readonly ActionTag CLICK_ON_BACK = Tags.Name("Agences", "Liste_agences", "Back").Navigation();
        internal static readonly ActionTag ON_AGENCY_SELECTED = Tags.Name("Agences", "Liste_agences", "Choix_d_Agence").Navigation();
        internal static readonly ActionTag GO_TO_MAP_CLICKED = Tags.Name("Agences", "Liste_agences", "Carte").Navigation();

        private const string SOUS_CHAPITRE = "Liste_agences";

        private readonly IAtInternetFacade _atInternet;

        public XitiAgencyListAnalyticsConfigurer(IAtInternetFacade atInternet)
        {
            _atInternet = atInternet;

            // Registration runs after the facade is stored, since Initialize uses it.
            Initialize();
        }

        private void Initialize()
        {
            _atInternet.RegisterScreen("AgencyListPageTracker.pageLaunched", SCREEN);
            _atInternet.RegisterEvent("AgencyListPageTracker.goBackClicked", CLICK_ON_BACK);
            _atInternet.RegisterEvent("AgencyListPageTracker.onAgencySelected", ON_AGENCY_SELECTED);
            _atInternet.RegisterEvent("AgencyListPageTracker.goToMapClicked", GO_TO_MAP_CLICKED);
        }
    }
}
