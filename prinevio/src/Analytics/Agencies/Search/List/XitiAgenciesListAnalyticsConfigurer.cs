/*
 * Turns agency-list analytics keys into AT Internet page and action tags. The constructor stores
 * the facade and registers one screen handler and three event handlers under key constants shared
 * with AgenciesListPageTracker. The page, geolocation and map handlers send fixed tags. The filter
 * handler reads the selected category from the view model and picks one of four click tags by
 * comparing it with localised resource labels.
 */
#region

using System.Collections.Generic;
using SeldeTo.Analytics.Providers.AtInternet;
using prinevio.Sources.Res;
using prinevio.Sources.Analytics.Agencies.Detail;
using prinevio.Sources.Pages.Agencies.Search.List;

#endregion

namespace prinevio.Sources.Analytics.Agencies.Search.List
{
	public class XitiAgenciesListAnalyticsConfigurer
	{
		public const string SOUS_CHAPITRE_LISTE_AGENCES = "Liste_agences::";
		/// <summary>
		/// Page name sent by HandlePageLaunched; every button label below starts with this path.
		/// </summary>
		public const string AGENCES_LISTE = "Agences::Liste_agences";
		//TAGS
		private const string LIBELLE_BOUTON_MAP_LISTE_AGENCES = "Agences::Liste_agences::Carte";
		private const string LIBELLE_BOUTON_FILTRE_AGENCE_GENERALISTE = "Agences::Liste_agences::Agence_Generaliste";
		private const string LIBELLE_BOUTON_FILTRE_AGENCE_SPECTACLE = "Agences::Liste_agences::Agence_Spectacle";
		private const string LIBELLE_BOUTON_FILTRE_AGENCE_CADRE = "Agences::Liste_agences::Agence_Cadre";
		private const string LIBELLE_BOUTON_FILTRE_AGENCE_AUTRES = "Agences::Liste_agences::Agence_Autres";
		private const string LIBELLE_BOUTON_AGENCE_GEOLOCATION = "Agences::Liste_agences::Geolocalisation";

		/// <summary>
		/// The map and geolocation tags are built with Navigation; the four filter tags are built
		/// with Click.
		/// </summary>
		public static ActionTag CLIC_BOUTON_MAP_LISTE_AGENCES = Tags.Name(LIBELLE_BOUTON_MAP_LISTE_AGENCES).Navigation();
        public static ActionTag CLIC_BOUTON_FILTRE_AGENCE_GENERALISTE = Tags.Name(LIBELLE_BOUTON_FILTRE_AGENCE_GENERALISTE).Click();
        public static ActionTag CLIC_BOUTON_FILTRE_AGENCE_SPECTACLE = Tags.Name(LIBELLE_BOUTON_FILTRE_AGENCE_SPECTACLE).Click();
        public static ActionTag CLIC_BOUTON_FILTRE_AGENCE_CADRE = Tags.Name(LIBELLE_BOUTON_FILTRE_AGENCE_CADRE).Click();
        public static ActionTag CLIC_BOUTON_FILTRE_AGENCE_AUTRES = Tags.Name(LIBELLE_BOUTON_FILTRE_AGENCE_AUTRES).Click();
		public static ActionTag CLIC_BOUTON_AGENCE_GEOLOCATION = Tags.Name(LIBELLE_BOUTON_AGENCE_GEOLOCATION).Navigation();

		private readonly IAtInternetFacade _facade;

		public XitiAgenciesListAnalyticsConfigurer(IAtInternetFacade facade)
		{
			_facade = facade;
			Initialize();
		}

		private void Initialize()
		{
			_facade
				.RegisterScreen<AgenciesListViewModel>(
					AgenciesListPageTracker.PageLaunchedKey,
					HandlePageLaunched);

			// Registered through the non-generic RegisterEvent with a parameterless handler, so
			// the view model that the tracker passes with this key is not handed to the handler.
			_facade
				.RegisterEvent(
					AgenciesListPageTracker.GeolocButtonClickedKey,
					HandleGeolocButtonClicked);

			_facade
				.RegisterEvent(
					AgenciesListPageTracker.MapButtonClickedKey,
					HandleMapButtonClicked);

			// Only the filter event is registered with the view-model type, because its handler
			// needs AgenciesCategorySelected.
			_facade
				.RegisterEvent<AgenciesListViewModel>(
					AgenciesListPageTracker.FilterButtonClickedKey,
					HandleFilterButtonClicked);
		}

		public void HandlePageLaunched(AgenciesListViewModel vm)
		{
			_facade.TagPage(AGENCES_LISTE);
		}

		public void HandleGeolocButtonClicked()
		{
			_facade.TagAction(CLIC_BOUTON_AGENCE_GEOLOCATION);
		}

		public void HandleMapButtonClicked()
		{
			_facade.TagAction(CLIC_BOUTON_MAP_LISTE_AGENCES);
		}

		/// <summary>
		/// Compares the selected category with the current AppResources labels in a fixed order and
		/// sends at most one tag. For example, a selection equal to AgenciesCategoryExecutiveLabel
		/// sends the Agence_Cadre tag. A null selection, or one that matches none of the four
		/// labels, sends nothing. Because the comparisons use localised resource strings, the
		/// selection must be stored with the same resource text for a match.
		/// </summary>
		public void HandleFilterButtonClicked(AgenciesListViewModel vm)
		{
			if (vm.AgenciesCategorySelected == AppResources.AgenciesCategoryExecutiveLabel)
			{
				_facade.TagAction(CLIC_BOUTON_FILTRE_AGENCE_CADRE);
			}
			else if (vm.AgenciesCategorySelected == AppResources.AgenciesCategoryGeneralLabel)
			{
				_facade.TagAction(CLIC_BOUTON_FILTRE_AGENCE_GENERALISTE);
			}
			else if (vm.AgenciesCategorySelected == AppResources.AgenciesCategoryCinemaLabel)
			{
				_facade.TagAction(CLIC_BOUTON_FILTRE_AGENCE_SPECTACLE);
			}
			else if (vm.AgenciesCategorySelected == AppResources.AgenciesCategoryOtherLabel)
			{
				_facade.TagAction(CLIC_BOUTON_FILTRE_AGENCE_AUTRES);
			}
		}
	}
}
