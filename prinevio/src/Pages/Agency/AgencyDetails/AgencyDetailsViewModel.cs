/*
 * View model for the agency details page. Init must run before OnAppearing or any command, because
 * they read InitParams. Each command records its click with the tracker first. The search place
 * and geo search commands then return to the target page when it is already open, and otherwise
 * open it with the current InitParams. The navigate command opens the map service centered on the
 * agency's address.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using prinevio.Sources.Model.Agency;
using prinevio.Sources.Model.Agency.Data;
using prinevio.Sources.Model.Geolocation;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Res;
using prinevio.Sources.Services.Authenticated;
using NormeZo.CrossDevice.Maps;
using NormeZo.Utils.Commands;
using NormeZo.Utils.Extensions.Strings;

namespace prinevio.Sources.Pages.Agency.AgencyDetails
{
    public class AgencyDetailsViewModel : PeViewModelBase, IAgencyDetailsViewModel
    {
        private readonly IAgencyManager _agencyManager;
        private readonly IGeolocationManager _geolocationManager;
        private readonly IMapService _mapService;
        private readonly IAgencyDetailsPageTracker _tracker;
        private ICommand _searchPlaceCommand;
        private ICommand _geoSearchCommand;
        private ICommand _navigateToAgencyCommand;

        public AgencyData Agency { get; private set; }

        internal AgencyPagesInitParams InitParams { get; private set; }

        public AgencyDetailsViewModel(ISessionManager session,
                                      ILoginNavigationService navigationService,
                                      IAgencyManager agencyManager,
                                      IGeolocationManager geolocationManager,
                                      IMapService mapService,
                                      IAgencyDetailsPageTracker tracker) : base(session, navigationService)
        {
            _agencyManager = agencyManager;
            _geolocationManager = geolocationManager;
            _mapService = mapService;
            _tracker = tracker;
        }

        public void Init(AgencyData agency, AgencyPagesInitParams initParams)
        {
            Agency = agency;
            // The params are built as a new AgencyPagesInitParams from the given ones rather than
            // storing the passed object.
            InitParams = new AgencyPagesInitParams(initParams);
        }

        public override void OnAppearing()
        {
            base.OnAppearing();
            // For example, a page reached from the agency list page gives false, and one reached
            // with neither page open gives true.
            bool isUserAgency = !InitParams.IsSearchPlacePageOpened && !InitParams.IsAgencyListPageOpened;
            _tracker.PageLaunched(isUserAgency);
        }

        public override Task GoBack()
        {
            _tracker.GoBackClicked();
            return base.GoBack();
        }

        public ICommand SearchPlaceCommand
        {
            // Created on first access and cached, so every later read returns the same command
            // instance.
            get => _searchPlaceCommand ?? (_searchPlaceCommand = new ExclusiveCommand(async () =>
            {
                _tracker.SearchPlaceClicked();

                // When the search place page is already open, the app goes back to it instead of
                // stacking a second instance.
                if (InitParams.IsSearchPlacePageOpened)
                {
                    await NavigationService.GoBack("AgencySearchPlacePage", true);
                }
                else
                {
                    await NavigationService.NavigateTo("AgencySearchPlacePage", true, false, InitParams);
                }
            }));
        }

        public ICommand GeoSearchCommand
        {
            get => _geoSearchCommand ?? (_geoSearchCommand = new ExclusiveCommand(async () =>
            {
                _tracker.GeoSearchClicked();

                var config = new GeolocationConfiguration()
                {
                    PermissionRequestPopupTitle = AppResources.PermissionGPSAgencyExplainTitle,
                    PermissionRequestPopupMessage = AppResources.PermissionGPSAgencyExplainMessage
                };

                // When no location comes back, the command stops here: no search is configured and
                // no navigation happens.
                var location = await _geolocationManager.GetCurrentLocation(config);

                if (location != null)
                {
                    // The search near the location is configured before navigating, so it is in
                    // place when the agency list page is shown.
                    _agencyManager.ConfigureAgenciesSearchNearLocation(location);

                    if (InitParams.IsAgencyListPageOpened)
                    {
                        await NavigationService.GoBack("AgencyListPage", true);
                    }
                    else
                    {
                        await NavigationService.NavigateTo("AgencyListPage", true, false, InitParams);
                    }
                }
            }));
        }

        public ICommand NavigateToAgencyCommand
        {
            get => _navigateToAgencyCommand ?? (_navigateToAgencyCommand = new ExclusiveCommand(() =>
            {
                _tracker.NavigateToClicked();
                // The address lines are joined with single spaces into one string for the map
                // service.
                _mapService.OpenMapCenteredOn(Agency.AddressLines.Join(" "));
            }));
        }
    }
}
