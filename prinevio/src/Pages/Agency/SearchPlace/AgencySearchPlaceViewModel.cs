/*
 * Drives the agency place-search page: each change to the search text starts a place lookup on the
 * agency manager, and its PlacesChanged event rebuilds the list of place rows on the main thread.
 * Picking a row or using the current location configures the agency search on the manager. It then
 * either returns to an already opened agency list page or navigates to a new one, as the init
 * parameters say. Init must run before either command, since both read InitParams. The event
 * subscription lasts only from OnAppearing to OnDisappearing, and each user step is reported to
 * the tracker.
 */
using prinevio.Sources.Model.Agency;
using prinevio.Sources.Model.Agency.Data;
using prinevio.Sources.Model.Geolocation;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Pages.Agency.SearchPlace.Components;
using prinevio.Sources.Res;
using prinevio.Sources.Services.Authenticated;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using NormeZo.Forms.Extras.DeviceProxies;
using NormeZo.Utils.Collections;
using NormeZo.Utils.Commands;

namespace prinevio.Sources.Pages.Agency.SearchPlace
{
    public class AgencySearchPlaceViewModel : PeViewModelBase, IAgencySearchPlaceViewModel
    {
        private readonly IAgencyManager _agencyManager;
        private readonly IAgencySearchPlacePageTracker _tracker;
        private readonly IGeolocationManager _geolocationManager;
        private ICommand _selectPlaceCommand;
        private ICommand _geoSearchCommand;
        private string _searchedPlace;

        internal AgencyPagesInitParams InitParams { get; set; }

        public AgencySearchPlaceViewModel(ISessionManager session, ILoginNavigationService navigationService, IAgencyManager agencyManager, IGeolocationManager geolocationManager,
                IAgencySearchPlacePageTracker tracker) :
            base(session, navigationService)
        {
            _agencyManager = agencyManager;
            _tracker = tracker;
            _geolocationManager = geolocationManager;
            PlaceViewModels = new ObservableList<PlaceViewModel>();
        }

        public void Init(AgencyPagesInitParams initParams)
        {
            // The first flag is always set to true; only whether the list page is already open is
            // kept from the caller's parameters.
            InitParams = new AgencyPagesInitParams(true, initParams.IsAgencyListPageOpened);
            _agencyManager.Init();
            PlaceViewModels.Clear();
            // Goes through the setter: on the first Init the field is null, so this counts as a
            // change and starts a lookup with empty text, while a later Init with the text already
            // empty starts none.
            SearchedPlace = string.Empty;
        }

        public override void OnAppearing()
        {
            _tracker.PageLaunched();
            base.OnAppearing();
            // Paired with the removal in OnDisappearing, so a hidden page ignores results and
            // repeated appearances don't stack handlers.
            _agencyManager.PlacesChanged += AgencyManagerOnPlacesChanged;
        }

        public override void OnDisappearing()
        {
            _agencyManager.PlacesChanged -= AgencyManagerOnPlacesChanged;
            base.OnDisappearing();
        }

        public override Task GoBack()
        {
            _tracker.GoBackClicked();
            return base.GoBack();
        }

        private void AgencyManagerOnPlacesChanged(object sender, System.EventArgs e)
        {
            UpdatePlaceViewModels(_agencyManager.Places);
        }

        internal void UpdatePlaceViewModels(List<Place> places)
        {
            var placeViewModels = new List<PlaceViewModel>();

            if (places.Any())
            {
                // Only the row matching the final entry is flagged as last, which hides its
                // separator; three places give flags false, false, true.
                var lastItem = places.LastOrDefault();

                places.ForEach(place =>
                {
                    bool isLastItem = (place == lastItem);
                    placeViewModels.Add(new PlaceViewModel(place, SelectPlaceCommand, isLastItem));
                });
            }

            // The new rows are built in a separate list and swapped in with one Replace on the
            // main thread, so the bound collection changes only there; an empty input clears the
            // list.
            DeviceProxy.BeginInvokeOnMainThread(() =>
            {
                PlaceViewModels.Replace(placeViewModels);
            });
        }

        internal void SearchPlaces()
        {
            _agencyManager.StartGetPlaces(SearchedPlace);
        }

        public IObservableList<PlaceViewModel> PlaceViewModels { get; }

        /// <summary>
        /// Created once on first access and shared by every row, which passes its own Place as the
        /// command parameter.
        /// </summary>
        public ICommand SelectPlaceCommand => _selectPlaceCommand ?? (_selectPlaceCommand = new ExclusiveCommand<Place>(async place =>
        {
            _tracker.OnPlaceSelected(place.Type);
            _agencyManager.ConfigureAgenciesSearchNearPlace(place);
            // If the list page is already open, going back to it shows the new search; otherwise
            // it is opened with InitParams and the place's usual name.
            if (InitParams.IsAgencyListPageOpened)
            {
                await NavigationService.GoBack("AgencyListPage", true);
            }
            else
            {
                await NavigationService.NavigateTo("AgencyListPage", true, false, InitParams, place.UsualName);
            }
        }));

        public ICommand GeoSearchCommand => _geoSearchCommand ?? (_geoSearchCommand = new ExclusiveCommand(async () =>
        {
            _tracker.OnGeoSearchButtonClicked();
            var location = await _geolocationManager.GetCurrentLocation(new GeolocationConfiguration()
            {
                PermissionRequestPopupTitle = AppResources.PermissionGPSAgencyExplainTitle,
                PermissionRequestPopupMessage = AppResources.PermissionGPSAgencyExplainMessage
            });

            // A null location ends the command once the result is tracked, leaving the user on
            // this page.
            bool success = location != null;
            _tracker.OnGeolocationResult(success);
            if (success)
            {
                _agencyManager.ConfigureAgenciesSearchNearLocation(location);
                if (InitParams.IsAgencyListPageOpened)
                {
                    await NavigationService.GoBack("AgencyListPage", true);
                }
                else
                {
                    // Unlike the place path, no place name is passed along here.
                    await NavigationService.NavigateTo("AgencyListPage", true, false, InitParams);
                }
            }
        }));

        public string SearchedPlace
        {
            get => _searchedPlace;
            set
            {
                // Only a changed value triggers a lookup, so assigning the same text again doesn't
                // repeat the search.
                if (value != _searchedPlace)
                {
                    _searchedPlace = value;
                    SearchPlaces();
                }
            }
        }
    }
}
