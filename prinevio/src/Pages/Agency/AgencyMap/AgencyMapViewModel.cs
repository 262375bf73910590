/*
 * Backs the agency map page: Init loads agencies in the background into Agencies, and commands
 * handle place search, location-based search and opening an agency in an external map. Each user
 * action reports to the page tracker first and then does its work. The search commands read
 * InitParams to choose between going back to an already opened page and navigating to a new one,
 * so Init must run before any command executes. Agency search state lives in the agency manager,
 * which both GeoSearchCommand and IsAgenciesSearchNearPosition use.
 */
using SeldeTo.Core.Component.Navigation;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using prinevio.Sources.Model.Agency;
using prinevio.Sources.Model.Agency.Search;
using prinevio.Sources.Model.Geolocation;
using prinevio.Sources.Services.Authenticated;
using prinevio.Sources.Model.Session;
using System.Linq;
using NormeZo.CrossDevice.Maps;
using NormeZo.LoggerFacade;
using NormeZo.Utils.Commands;
using prinevio.Sources.Model.Agency.Data;
using NormeZo.Utils.Extensions.Strings;

namespace prinevio.Sources.Pages.Agency.AgencyMap {
    public class AgencyMapViewModel : PeViewModelBase, IAgencyMapViewModel, IPePageViewModel {

        private readonly NormeZo.CrossDevice.Maps.IMapService _mapService;
        private readonly IGeolocationManager _geolocationManager;
        private readonly IAgencyManager _agencyManager;
        private readonly ILogger Logger = NormeZo.LoggerFacade.Log.ForContext<AgencyMapViewModel>();

        private readonly IAgencyMapPageTracker _tracker;

        private ICommand _searchPlaceCommand;
        private ICommand _geoSearchCommand;
        private ICommand _navigateToAgencyCommand;

        /// <summary>
        /// This stays unset until the search in InitAgencies finishes, and a failed search leaves
        /// it as it was. Main results come before nearby results.
        /// </summary>
        public IEnumerable<AgencyData> Agencies { get; private set; }

        internal AgencyPagesInitParams InitParams { get; set; }

        public AgencyMapViewModel(
            ISessionManager session,
            ILoginNavigationService navigationService,
            NormeZo.CrossDevice.Maps.IMapService mapService,
            IGeolocationManager geolocationManager,
            IAgencyManager agencyManager,
            IAgencyMapPageTracker tracker) : base(session, navigationService) {

            _mapService = mapService;
            _geolocationManager = geolocationManager;
            _agencyManager = agencyManager;
            _tracker = tracker;
        }

        /// <summary>
        /// This wraps the caller's parameters in a new AgencyPagesInitParams and starts loading
        /// without waiting, so Init returns before Agencies is set.
        /// </summary>
        public void Init(AgencyPagesInitParams initParams) {
            InitParams = new AgencyPagesInitParams(initParams);
            InitAgencies();
        }

        public override void OnAppearing() {
            base.OnAppearing();
            _tracker.PageLaunched();
        }

        public override Task GoBack() {
            _tracker.GoBackClicked();
            return base.GoBack();
        }

        public void SelectAgency() => _tracker.AgencySelected();

        /// <summary>
        /// Search errors are logged here and go no further, so a failure only leaves Agencies
        /// unchanged.
        /// </summary>
        private async void InitAgencies() {
            try {
                IAgenciesSearchResult result = await _agencyManager.SearchAgencies();
                // Concat is deferred and keeps order: 3 agencies and 2 nearby agencies give 5
                // items, with the 3 first.
                Agencies = result.Agencies.Concat(result.NearAgencies);
            } catch (System.Exception ex) {
                Logger.Error("Search Agencies failed", ex);
            }
        }

        /// <summary>
        /// The command is created on first access and cached in the field, so every later read
        /// returns the same instance.
        /// </summary>
        public ICommand SearchPlaceCommand =>
            _searchPlaceCommand ?? (_searchPlaceCommand = new ExclusiveCommand(async () => {
                _tracker.SearchPlaceClicked();

                // If the place search page was already opened, the command goes back to it instead
                // of opening it again. Otherwise it navigates there and passes InitParams along.
                if (InitParams.IsSearchPlacePageOpened)
                    await NavigationService.GoBack("AgencySearchPlacePage", true);
                else
                    await NavigationService.NavigateTo("AgencySearchPlacePage", true, false, InitParams);
            }));

        public ICommand GeoSearchCommand =>
            _geoSearchCommand ?? (_geoSearchCommand = new ExclusiveCommand(async () => {
                _tracker.GeoSearchClicked();
                Xamarin.Essentials.Location currentLocation =
                    await _geolocationManager.GetCurrentLocation(new GeolocationConfiguration() {
                        PermissionRequestPopupTitle = prinevio.Sources.Res.AppResources.PermissionGPSAgencyExplainTitle,
                        PermissionRequestPopupMessage = prinevio.Sources.Res.AppResources.PermissionGPSAgencyExplainMessage
                    });
                // When no location is obtained, the command stops here: the search is not
                // configured and no navigation happens.
                if (currentLocation != null) {
                    // The location is set on the agency manager before navigation, so the manager
                    // already holds it when the list page is shown.
                    _agencyManager.ConfigureAgenciesSearchNearLocation(currentLocation);
                    if (InitParams.IsAgencyListPageOpened)
                        await NavigationService.GoBack("AgencyListPage", true);
                    else
                        await NavigationService.NavigateTo("AgencyListPage", true, false, InitParams);
                }
            }));

        public ICommand NavigateToAgencyCommand =>
            _navigateToAgencyCommand ?? (_navigateToAgencyCommand = new ExclusiveCommand<AgencyData>(agency => {
                _tracker.NavigateToClicked();
                // The agency's address lines are joined with spaces into one query, so "1 Main St"
                // and "Springfield" become "1 Main St Springfield".
                _mapService.OpenMapCenteredOn(agency.AddressLines.Join(" "));
            }));

        /// <summary>
        /// This is read from the manager on each access, so it reflects the latest search
        /// configuration, including one set by GeoSearchCommand.
        /// </summary>
        public bool IsAgenciesSearchNearPosition => _agencyManager.IsAgenciesSearchNearPosition;
    }
}
