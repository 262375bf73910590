/*
 * Maps the agency search page's tracker calls to AT Internet. Launch, back and the geolocation
 * button use fixed tags. A selected place builds its action tag on each call, with one segment
 * taken from the place type through _placeTypeMapper. The constructor fills the mapper and stores
 * the facade before Initialize registers the handlers.
 */
using SeldeTo.Analytics.Providers.AtInternet;
using prinevio.Sources.Model.Agency.Enum;
using NormeZo.Utils.Converters;

namespace prinevio.Sources.Analytics.Agency.SearchPlace
{

    public class XitiAgencySearchPlaceAnalyticsConfigurer
    {
        internal static readonly string SCREEN = Screens.Name("Agences", "Recherche_agence");
        internal static readonly ActionTag CLICK_ON_BACK = Tags.Name("Agences", "Recherche_agence", "Back").Navigation();
        internal static readonly ActionTag GEOSEARCH = Tags.Name("Agences", "Recherche_agence", "Geolocalisation").Navigation();

        internal const string SOUS_CHAPITRE = "Recherche_agence";

        private readonly Mapper<PlaceType, string> _placeTypeMapper;
        private readonly IAtInternetFacade _atInternet;

        public XitiAgencySearchPlaceAnalyticsConfigurer(IAtInternetFacade atInternet)
        {
            // Filled before Initialize runs, so OnPlaceSelected can convert the listed place types
            // as soon as it is registered.
            _placeTypeMapper = new Mapper<PlaceType, string>()
            {
                {PlaceType.Unknown, ""},
                {PlaceType.County, "DEPARTEMENT"},
                {PlaceType.District, "DISTRIBUTION_POSTALE"}
            };

            _atInternet = atInternet;

            Initialize();
        }

        private void Initialize()
        {
            _atInternet.RegisterScreen("AgencySearchPlacePageTracker.pageLaunched", SCREEN);
            _atInternet.RegisterEvent("AgencySearchPlacePageTracker.goBackClicked", CLICK_ON_BACK);
            // Unlike the other keys, this one is bound to a handler that receives the selected
            // PlaceType rather than to a fixed tag.
            _atInternet.RegisterEvent<PlaceType>("AgencySearchPlacePageTracker.onPlaceSelected", OnPlaceSelected);
            _atInternet.RegisterEvent("AgencySearchPlacePageTracker.onGeoSearchButtonClicked", GEOSEARCH);

        }

        internal void OnPlaceSelected(PlaceType type)
        {
            // Built on each call because the third segment depends on the place type: a County
            // selection yields the segments Agences, Recherche_agence, DEPARTEMENT,
            // Choix_localite.
            ActionTag tag = Tags.Name("Agences", SOUS_CHAPITRE, ToString(type), "Choix_localite")
                .Navigation();
            _atInternet.TagAction(tag);
        }

        internal string ToString(PlaceType type)
        {
            // Delegates to the mapper. This one-argument overload sits beside object.ToString()
            // and does not replace it.
            return _placeTypeMapper.To(type);
        }
    }
}
