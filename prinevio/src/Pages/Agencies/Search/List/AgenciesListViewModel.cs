/*
 * View model for the agency search list page. It keeps a category filter, a search origin and the
 * grouped results the list shows. The origin is either an autocompletion location or a map
 * position, and setting one clears the backing field of the other. A search starts when either
 * origin raises PropertyChanged, which HandlePropertyChanged reacts to, or when UpdateFilter is
 * called. Each search goes to IAgencies with the category code derived from the selected label.
 * Results come back as property changes on IAgencies: OnAgenciesChanged copies them into
 * SearchedAgencies, regroups them and shows or hides the loading indicator.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using GalaSoft.MvvmLight;
using SeldeTo.Core.Commands;
using SeldeTo.Core.Model;
using SeldeTo.Core.Services.Navigation;
using SeldeTo.Core.Session;
using prinevio.Sources.Model.Agencies;
using prinevio.Sources.Model.Extensions;
using prinevio.Sources.Model.User;
using prinevio.Sources.Pages.Agencies.Utils;
using prinevio.Sources.Res;
using prinevio.Sources.Services.Database.Models;
using prinevio.Sources.Utils;
using Serilog;
using NormeZo.Commons.Utils;
using NormeZo.Dialogs.Loading;
using NormeZo.Localization;
using Xamarin.Forms.Maps;

namespace prinevio.Sources.Pages.Agencies.Search.List
{
    using Agency = prinevio.Sources.Services.Database.Models.Agency;
    public class AgenciesListViewModel : PeViewModelBase
    {
        static ILogger Logger = Log.ForContext<AgenciesListViewModel>();

        private readonly IAgencies _agencies;
        private readonly ILoadingIndicatorManager _loadingIndicatorManager;
        private readonly ILocalizationResxProvider _localizationProvider;
        private readonly AgenciesListPageTracker _tracker;

        private ExclusiveRelayCommand _goToAutocompletionPageCommand;
        private ExclusiveRelayCommand _displayResultOnMapCommand;

        /// <summary>
        /// The service subscription comes before InitAgenciesCategory and the self subscription
        /// after it, so the initial category selection does not pass through HandlePropertyChanged.
        /// </summary>
        public AgenciesListViewModel(ISessionManager<IPeUser> session, IPeLoginNavigationService<IPeUser> navigationService, IAgencies agencies, ILocalizationResxProvider localizationProvider, ILoadingIndicatorManager loadingIndicatorManager, AgenciesListPageTracker tracker)
            : base(session, navigationService)
        {
            _localizationProvider = localizationProvider;
            _loadingIndicatorManager = loadingIndicatorManager;
            _agencies = agencies;
            _tracker = tracker;
            // Removed again in Cleanup; without that, the shared agencies service would keep
            // calling into this instance.
            _agencies.PropertyChanged += OnAgenciesChanged;
            InitAgenciesCategory();
            PropertyChanged += HandlePropertyChanged;
        }

        public bool IsVisibleAgenciesLoadingSpinner { get; set; }

        #region Search Bar
        public List<string> _agenciesCategory;
        public string _agenciesCategorySelected;
        public string _agenciesPlace;

        /// <summary>
        /// Null until the AgenciesCategorySelected setter first runs, and UpdateFilter treats null
        /// as not initialized. It is an empty string for the all-categories label or any unmatched
        /// label.
        /// </summary>
        string AgenciesCategoryCode { get; set; }

        /// <summary>
        /// InitFilter is not awaited here, so its data update can finish after OnAppearing returns.
        /// </summary>
        public override void OnAppearing()
        {
            base.OnAppearing();
            SendEvent();
            InitFilter();
        }

        private void SendEvent()
        {
            _tracker.PageLaunched(this);
        }

        #region Public
        /// <summary>
        /// An autocompletion location takes precedence over a geoposition, and when neither is set
        /// no search is made.
        /// </summary>
        public void UpdateFilter()
        {
            Logger.Verbose("UpdateFilter");
            if (AgenciesCategoryCode == null)
            {
                // not initialized (AgenciesCategory / AgenciesCategorySelected)
                // wait data update then InitFilter
                return;
            }

            // search
            if (LocationFromAutocompletion != null)
            {
                SearchByAutocompletion();
            }
            else if (GeoPosition.HasValue)
            {
                SearchByGeolocation();
            }
        }
        #endregion

        #region Private

        private void SearchByAutocompletion()
        {
            // The measured time is only logged; the search results arrive later through
            // OnAgenciesChanged, not from this call.
            var seconds = ProfilingUtil.Time(async () =>
            {
                await _agencies.SearchAgenciesWith(LocationFromAutocompletion, AgenciesCategoryCode);
            });

            Logger.Verbose("- SearchAgenciesWith(name={1}): time={0}", seconds, LocationFromAutocompletion.Name);
        }

        private void SearchByGeolocation()
        {
            var seconds = ProfilingUtil.Time(async () =>
            {
                await _agencies.SearchAgenciesNearGeoPosition(GeoPosition.Value, AgenciesCategoryCode);
            });

            Logger.Verbose("- SearchAgenciesNearGeoPosition({1}): time={0}", seconds, GeoPosition.Value);
        }

        #endregion

        #region Commands

        /// <summary>
        /// Hands the current place text to the autocompletion view model and refreshes its filter
        /// before navigating, so that page opens already filled in.
        /// </summary>
        public ExclusiveRelayCommand GoToAutocompletionPageCommand => _goToAutocompletionPageCommand 
            ?? (_goToAutocompletionPageCommand = new ExclusiveRelayCommand(async () =>
                {  
                    App.Locator.AgenciesAutocompletion.AgenciesPlace = _agenciesPlace;
                    App.Locator.AgenciesAutocompletion.UpdateFilter(true);

                    await NavigationService.NavigateTo("AgenciesAutocompletionPage");
                }
            ));
        #endregion
        #endregion

        /// <summary>
        /// Also re-entered from OnAgenciesChanged once the service reports a status with data
        /// available.
        /// </summary>
        private async Task InitFilter()
        {
            Logger.Verbose("InitFilter");
            if (!_agencies.IsAvailable())
            {
                await _agencies.UpdateIfNoData();
            }

            // Falls back to the first entry, which InitAgenciesCategory makes the all-categories
            // label.
            if (string.IsNullOrWhiteSpace(AgenciesCategorySelected))
            {
                AgenciesCategorySelected = AgenciesCategory[0];
            }
        }

        public override void Cleanup()
        {
            base.Cleanup();
            _agencies.PropertyChanged -= OnAgenciesChanged;
        }

        /// <summary>
        /// Only three property names lead to work: SelectedItem opens the detail page,
        /// LocationFromAutocompletion searches by location, and GeoPosition searches by position
        /// when a position is stored.
        /// </summary>
        private async void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            Logger.Verbose("OnPropertyChanged: {0}", e.PropertyName);
            if (this.SelectedItem != null && e.PropertyName.Equals(nameof(SelectedItem)))
            {
                await GoToAgencyDetail(this.SelectedItem);
            }
            else
            {
                if (e.PropertyName.Equals(nameof(LocationFromAutocompletion)))
                {
                    SearchByAutocompletion();
                }
                else if (e.PropertyName.Equals(nameof(GeoPosition)) && _geoPos.HasValue)
                {
                    SearchByGeolocation();
                }
            }
        }

        private async Task GoToAgencyDetail(Agency agency)
        {
            await NavigationService.NavigateWithSpinnerTo("AgencyDetailPage", true, agency);
        }

        private async void OnAgenciesChanged(object sender, PropertyChangedEventArgs e)
        {
            Logger.Verbose("OnAgenciesChanged: {0}", e.PropertyName);
            // Changes in refresh state only toggle the loading overlay; the return keeps them out
            // of the status and list branches below.
            if (e.PropertyName.Equals(nameof(_agencies.IsPendingRefresh)))
            {
                if (_agencies.IsPendingRefresh)
                {
                    _loadingIndicatorManager.RequestShowLoading(AppResources.Loading, LoadingPriority.HIGH);
                }
                else
                {
                    _loadingIndicatorManager.RequestHideLoading();
                }

                return;
            }

            if ("Status".Equals(e.PropertyName) && _agencies.IsAvailable())
            {
                await InitFilter();
            }

            // The grouping is rebuilt before SearchedAgencies is announced, so listeners of that
            // event already find GroupedAgencyResults up to date.
            if (e.PropertyName.Equals("Agencies"))
            {
                // no SelectedItem check since changing agencies can modify selected index
                SearchedAgencies = _agencies.AgenciesList;
                UpdateGroupedAgencyResults();
                RaisePropertyChanged(() => SearchedAgencies);
            }
        }

        #region Propertes

        private readonly AgencyGroupProvider _groupProvider = new AgencyGroupProvider();

        private Agency _selectedItem;

        /// <summary>
        /// The setter ignores null, so a selection cannot be cleared. Setting the same agency again
        /// still raises the event, and HandlePropertyChanged navigates to its detail page again.
        /// </summary>
        public Agency SelectedItem
        {
            get
            {
                return _selectedItem;
            }
            set
            {
                if (value != null)
                {
                    _selectedItem = value;
                    RaisePropertyChanged(() => SelectedItem);
                }
            }
        }

        public List<Agency> SearchedAgencies { get; private set; }

        public System.Collections.ObjectModel.ObservableCollection<Grouping<String, Agency>> GroupedAgencyResults { get; private set; }

        /// <summary>
        /// SearchedAgencies must not be null here. Each group key from the provider is looked up as
        /// a localized resource and formatted with the group's count, so a group of 3 agencies gets
        /// a header built from its localized text and "3".
        /// </summary>
        private void UpdateGroupedAgencyResults()
        {
            var items = from agency in SearchedAgencies
                group agency by _groupProvider.GetGroup(agency) into agencyGroup
                select new Grouping<String, Agency>(ZaltevanStringFormater.Format(_localizationProvider.GetString(agencyGroup.Key), agencyGroup.Count().ToString()), agencyGroup);

            // A new collection is assigned rather than edited in place, so the property event is
            // what tells the view to rebind.
            GroupedAgencyResults = new System.Collections.ObjectModel.ObservableCollection<Grouping<string, Agency>>(items);
            RaisePropertyChanged(() => GroupedAgencyResults);
        }

        /// <summary>
        /// Resets both result properties to empty collections rather than null, so bindings and
        /// grouping code never see null.
        /// </summary>
        private void EmptyList()
        {
            Logger.Verbose("EmptyList");
            SearchedAgencies = new List<Agency>();
            GroupedAgencyResults = new System.Collections.ObjectModel.ObservableCollection<Grouping<string, Agency>>();
            RaisePropertyChanged(() => SearchedAgencies);
            RaisePropertyChanged(() => GroupedAgencyResults);
        }

        /// <summary>
        /// The four category labels are sorted by their localized text, so their order can differ
        /// between languages.
        /// </summary>
        private void InitAgenciesCategory()
        {
            List<string> items = new List<string>();
            items.Add(AppResources.AgenciesCategoryExecutiveLabel);
            items.Add(AppResources.AgenciesCategoryGeneralLabel);
            items.Add(AppResources.AgenciesCategoryCinemaLabel);
            items.Add(AppResources.AgenciesCategoryOtherLabel);

            items.Sort();

            // insert at the start (after sort)
            items.Insert(0, AppResources.AgenciesCategoryAllLabel);

            AgenciesCategory = items;
            AgenciesCategorySelected = AgenciesCategory[0];
        }

        public List<string> AgenciesCategory
        {
            get
            {
                return _agenciesCategory;
            }

            set
            {
                _agenciesCategory = value;
                RaisePropertyChanged(() => AgenciesCategory);
            }
        }

        public string AgenciesCategorySelected
        {
            get
            {
                return _agenciesCategorySelected;
            }
            // Maps the localized label back to the code the service expects by comparing it with
            // each resource label. Only the four specific categories fire the filter tracker
            // event, so the initial all-categories selection is not tracked. This setter does not
            // search again; UpdateFilter has to be called for the new code to take effect.
            set
            {
                _agenciesCategorySelected = value;

                if (AgenciesCategorySelected != null)
                {
                    if (AgenciesCategorySelected.Equals(AppResources.AgenciesCategoryExecutiveLabel))
                    {
                        _tracker.FilterButtonClicked(this);
                        AgenciesCategoryCode = "cadres";
                    }
                    else if (AgenciesCategorySelected.Equals(AppResources.AgenciesCategoryGeneralLabel))
                    {
                        _tracker.FilterButtonClicked(this);
                        AgenciesCategoryCode = "generaliste";
                    }
                    else if (AgenciesCategorySelected.Equals(AppResources.AgenciesCategoryCinemaLabel))
                    {
                        _tracker.FilterButtonClicked(this);
                        AgenciesCategoryCode = "spectacle";
                    }
                    else if (AgenciesCategorySelected.Equals(AppResources.AgenciesCategoryOtherLabel))
                    {
                        _tracker.FilterButtonClicked(this);
                        AgenciesCategoryCode = "autre";
                    }
                    else
                    {
                        // Any label other than the four specific ones, including the
                        // all-categories label, maps to an empty code.
                        AgenciesCategoryCode = string.Empty;
                    }
                }
                else
                {
                    AgenciesCategoryCode = string.Empty;
                }

                RaisePropertyChanged(() => AgenciesCategorySelected);
            }
        }

        public string AgenciesPlace
        {
            get
            {
                return _agenciesPlace;
            }

            set
            {
                _agenciesPlace = value;
                RaisePropertyChanged(() => AgenciesPlace);
            }
        }

        public Location _itemAutocompletion;

        /// <summary>
        /// Setting a location clears the stored position through its field, bypassing the
        /// GeoPosition setter, so no GeoPosition event fires. The raised event then makes
        /// HandlePropertyChanged search by this location.
        /// </summary>
        public Location LocationFromAutocompletion
        {
            get
            {
                return _itemAutocompletion;
            }
            set
            {
                _itemAutocompletion = value;
                _geoPos = null;

                // Copies the location's name into the search bar text.
                UpdateAgenciesPlace(value);

                RaisePropertyChanged(() => LocationFromAutocompletion);
            }
        }

        private void UpdateAgenciesPlace(Location location)
        {
            Logger.Verbose("UpdateAgenciesPlace: location name={0}", location != null ? location.Name : "<null>");
            // Skips the assignment when the name already equals the text, avoiding a redundant
            // AgenciesPlace notification.
            if (location != null && string.Compare(AgenciesPlace, location.Name) != 0)
            {
                AgenciesPlace = location.Name;
            }
        }

        private Position? _geoPos = null;
        public Position? GeoPosition
        {
            get { return _geoPos; }
            // Clearing the autocompletion location through its field leaves AgenciesPlace
            // unchanged, so the search bar keeps showing the previous place text.
            private set
            {
                // protect from useless RaisePropertyChanged(() => GeoPosition)
                // so that OnPropertyChanged will handle a good value for GeoPosition 
                if (value != null && value != _geoPos)
                {
                    _geoPos = value;
                    _itemAutocompletion = null;
                    RaisePropertyChanged(() => GeoPosition);
                }
            }
        }

        /// <summary>
        /// This is the public way to set a position, since the GeoPosition setter is private.
        /// Passing the position already stored changes nothing and starts no new search.
        /// </summary>
        public void SetSearchByGeoPosition(Position pos)
        {
            Logger.Verbose("SetSearchByGeoPosition: {0}", pos);
            GeoPosition = pos;
        }

        #endregion

        /// <summary>
        /// Passes the current service result list and place text to the map page, so the map shows
        /// the same search as the list.
        /// </summary>
        public ExclusiveRelayCommand DisplayResultOnMapCommand => _displayResultOnMapCommand
                ?? (_displayResultOnMapCommand = new ExclusiveRelayCommand(async () =>
                    {
                        _tracker.MapButtonClicked(this);
                        await NavigationService.NavigateTo("AgenciesMapPage", true, _agencies.AgenciesList, AgenciesPlace, true);
                    }
                ));
    }
}
