/*
 * Turns agency-detail analytics keys into AT Internet page and action tags. The constructor stores
 * the facade and immediately registers one screen handler and three event handlers. Each handler
 * is registered under a key constant that AgencyDetailPageTracker also passes to its proxy, so the
 * two classes agree only through those shared strings. Each handler ignores its view model and
 * sends a fixed tag: AGENCES_DETAIL for the page, or one of the three prebuilt ActionTag fields
 * for the buttons.
 */
#region

using SeldeTo.Analytics.Providers.AtInternet;
using prinevio.Sources.Res;
using prinevio.Sources.Pages.Agencies.Detail;

#endregion

namespace prinevio.Sources.Analytics.Agencies.Detail
{
	public class XitiAgencyDetailAnalyticsConfigurer
	{
		public const string SOUS_CHAPITRE_DETAIL_AGENCE = "Detail_agence::";
		/// <summary>
		/// Page name sent by HandlePageLaunched; it is the same chapter path that prefixes the
		/// three button labels below.
		/// </summary>
		public const string AGENCES_DETAIL = "Agences::Detail_agence";

        //TAGS
        private const string LIBELLE_BOUTON_MAP_DETAIL_AGENCES = "Agences::Detail_agence::Carte";
		private const string LIBELLE_BOUTON_DETAIL_AGENCES_AJOUT_FAVORIS = "Agences::Detail_agence::Mise_en_favori";
		private const string LIBELLE_BOUTON_ITINERARY_DETAIL_AGENCES = "Agences::Detail_agence::Calcul_itineraire";

		/// <summary>
		/// Built once when the type is initialised; the map tag is marked as Navigation, while the
		/// favourite and itinerary tags are marked as Click.
		/// </summary>
		public static ActionTag CLIC_BOUTON_MAP_DETAIL_AGENCES = Tags.Name(LIBELLE_BOUTON_MAP_DETAIL_AGENCES).Navigation();
		public static ActionTag CLIC_BOUTON_DETAIL_AGENCES_AJOUT_FAVORIS = Tags.Name(LIBELLE_BOUTON_DETAIL_AGENCES_AJOUT_FAVORIS).Click();
		public static ActionTag CLIC_BOUTON_ITINERARY_DETAIL_AGENCES = Tags.Name(LIBELLE_BOUTON_ITINERARY_DETAIL_AGENCES).Click();

		private readonly IAtInternetFacade _facade;

		/// <summary>
		/// Registration runs inside the constructor, so a handler is registered with the facade for
		/// every instance created.
		/// </summary>
		public XitiAgencyDetailAnalyticsConfigurer(IAtInternetFacade facade)
		{
			_facade = facade;
			Initialize();
		}

		private void Initialize()
		{
			// The page launch uses RegisterScreen, while the three buttons below use
			// RegisterEvent, matching the Screen and Event calls made by AgencyDetailPageTracker.
			_facade
				.RegisterScreen<AgencyDetailViewModel>(
					AgencyDetailPageTracker.PageLaunchedKey,
					HandlePageLaunched);

			_facade
				.RegisterEvent<AgencyDetailViewModel>(
					AgencyDetailPageTracker.MapButtonClickedKey,
					HandleMapButtonClicked);

			_facade
				.RegisterEvent<AgencyDetailViewModel>(
					AgencyDetailPageTracker.ItineraryButtonClickedKey,
					HandleItineraryButtonClicked);

			_facade
				.RegisterEvent<AgencyDetailViewModel>(
					AgencyDetailPageTracker.FavorisAddedKey,
					HandleFavorisAdded);
		}

		public void HandlePageLaunched(AgencyDetailViewModel vm)
		{
			_facade.TagPage(AGENCES_DETAIL);
		}

		public void HandleMapButtonClicked(AgencyDetailViewModel vm)
		{
			_facade.TagAction(CLIC_BOUTON_MAP_DETAIL_AGENCES);
		}

		public void HandleItineraryButtonClicked(AgencyDetailViewModel vm)
		{
			_facade.TagAction(CLIC_BOUTON_ITINERARY_DETAIL_AGENCES);
		}

		public void HandleFavorisAdded(AgencyDetailViewModel vm)
		{
			_facade.TagAction(CLIC_BOUTON_DETAIL_AGENCES_AJOUT_FAVORIS);
		}
	}
}
