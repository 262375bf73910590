/*
 * Backs an autocompletion page for choosing the place used in agency search. Text in AgenciesPlace
 * drives UpdateFilter, which either queues a location search on a task scheduler or cancels queued
 * work and runs the search directly. The locations model announces new results, and this class
 * relays them as SearchedLocations. Choosing a result passes it to the agencies list view model
 * through App.Locator and navigates back. The near-me command runs behind a location permission
 * check and can retry itself when the app resumes. Cleanup removes the event subscriptions made in
 * the constructor.
 */
using GalaSoft.MvvmLight;
using prinevio.Sources.Model.Locations;
using prinevio.Sources.Model.Locations.Impl;
using prinevio.Sources.Model.User;
using prinevio.Sources.Pages.Agencies.Search.List;
using prinevio.Sources.Res;
using prinevio.Sources.Services.Database.Models;
using SeldeTo.Core.ActionsManager;
using SeldeTo.Core.Commands;
using SeldeTo.Core.Geodata.Services.Handlers;
using SeldeTo.Core.Geodata.Services.Location.Geocoders;
using SeldeTo.Core.Geodata.Services.Location.Geolocators;
using SeldeTo.Core.Geodata.Services.Location.Model;
using SeldeTo.Core.Services.LifeCycle;
using SeldeTo.Core.Services.Navigation;
using SeldeTo.Core.Services.Tasks;
using SeldeTo.Core.Services.Tasks.Impl;
using SeldeTo.Core.Permissions;
using SeldeTo.Core.Session;
using Plugin.Geolocator.Abstractions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using NormeZo.Dialogs;
using Plugin.Permissions.Abstractions;
using NormeZo.IO;

namespace prinevio.Sources.Pages.Agencies.Search.Autocompletion
{
    public partial class AgenciesAutocompletionViewModel : PeViewModelBase
    {

        private readonly ILocations _locations;
        private readonly IGeolocatorService _geoLocatorService;
        private readonly IDialogManager _dialogManager;
        private readonly IModalActionsManager _modalActionManager;

        private readonly IGeocoderService _geocoderService;
        private readonly AgenciesListPageTracker _tracker;
        private readonly ILocationExceptionHandlerService _locationExceptionHandlerService;
        private readonly IBareApplicationLifeCycle _applicationLifeCycle;
        private readonly IDevicePermissionsService _devicePermissionsService;

        /// <summary>
        /// Not readonly, but only assigned in the constructor; it holds queued searches together
        /// with their token sources so CancelAllTasks can stop them.
        /// </summary>
        private ITaskScheduler _taskScheduler;

        /// <summary>
        /// At 1 this check adds nothing beyond the whitespace test; raised to 3, typing "Pa" would
        /// clear the list instead of searching.
        /// </summary>
        private readonly int MIN_WORD_SIZE_TO_SEARCH = 1;

        #region Contructors
        public AgenciesAutocompletionViewModel(ISessionManager<IPeUser> session, IPeLoginNavigationService<IPeUser> navigationService, 
                                               ILocations locations, IGeolocatorService geoLocatorService, IDialogManager dialogManager, 
                                               IModalActionsManager modalActionManager, IGeocoderService geocoderService, AgenciesListPageTracker tracker,
                                               ILocationExceptionHandlerService locationExceptionHandlerService, IBareApplicationLifeCycle applicationLifeCycle,
                                               IDevicePermissionsService devicePermissionsService) : base(session, navigationService)
        {
            _locations = locations;

            _geoLocatorService = geoLocatorService;

            _dialogManager = dialogManager;

            _geocoderService = geocoderService;

            _taskScheduler = new AutocompletionTaskScheduler();

            _modalActionManager = modalActionManager;

            _tracker = tracker;

            _locationExceptionHandlerService = locationExceptionHandlerService;

            _applicationLifeCycle = applicationLifeCycle;

            _devicePermissionsService = devicePermissionsService;

            // Both subscriptions are removed in Cleanup; while they remain, the locations model
            // keeps referencing this instance.
            _locations.PropertyChanged += OnLocationsChanged;
            PropertyChanged += HandlePropertyChanged;
        }


        #endregion

        #region Commands

        public override async Task GoBack()
        {
            // Writes the backing field rather than the property, so no AgenciesPlace change
            // notification is raised; the text falls back to empty when the list page has no
            // place.
            _agenciesPlace = App.Locator.AgenciesList.AgenciesPlace != null ? App.Locator.AgenciesList.AgenciesPlace : string.Empty;
            UpdateFilter();
            await NavigationService.GoBack();
        }

        #endregion


        #region Methods

        /// <summary>
        /// Fire-and-forget entry point for callers that do not await; it only forwards to
        /// UpdateFilterAsync.
        /// </summary>
        public async void UpdateFilter(bool withQueue = true)
        {
            await UpdateFilterAsync(withQueue);
        }

        /// <summary>
        /// Nonblank text starts a search; blank or whitespace text, e.g. "   ", cancels pending
        /// searches and clears the result list.
        /// </summary>
        private async Task UpdateFilterAsync(bool withQueue)
        {
            if (!string.IsNullOrWhiteSpace(_agenciesPlace) && _agenciesPlace.Length >= MIN_WORD_SIZE_TO_SEARCH)
            {
                //create token here to make sure there will be only one running per queue
                var tokenSource = new CancellationTokenSource();
                // Each queued search gets its own token source so the scheduler can cancel it. The
                // lambda reads AgenciesPlace when it runs, not when it is queued.
                if (withQueue)
                    _taskScheduler.QueueTask(() => _locations.SearchLocationsForAgenciesSearch(AgenciesPlace, tokenSource.Token), tokenSource);
                else
                {
                    // Queued searches are cancelled before the direct one, so a stale queued
                    // result cannot overwrite the awaited one.
                    _taskScheduler.CancelAllTasks();
                    await _locations.SearchLocationsForAgenciesSearch(AgenciesPlace, tokenSource.Token);
                }
            }
            else
            {
                _taskScheduler.CancelAllTasks();
                _locations.ClearLocationsList();
            }
                
        }


        /// <summary>
        /// Raised for every property of this view model; only a non-null SelectedItem change counts
        /// as a pick, because SearchNearMe also raises this event when it resets the selection to
        /// null.
        /// </summary>
        private async void HandlePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            //on select element from autocompletion
            if (SelectedItem != null && e.PropertyName.Equals("SelectedItem"))
            {
                App.Locator.AgenciesList.LocationFromAutocompletion = SelectedItem;
                // Returns control to the code that set SelectedItem before back navigation starts.
                await Task.Yield();
                await NavigationService.GoBack();
                // After returning, the text shows the chosen place and a queued search runs for
                // it.
                AgenciesPlace = SelectedItem.Name;
                UpdateFilter();
            }
        }

        /// <summary>
        /// Forwards only the list property of the locations model, so bindings re-read
        /// SearchedLocations after each search.
        /// </summary>
        private void OnLocationsChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals(Locations.LOCATIONS_LIST_PROPERTY_NAME))
            {
                RaisePropertyChanged(() => SearchedLocations);
            }
        }

        public override void Cleanup()
        {
            base.Cleanup();
            this._locations.PropertyChanged -= OnLocationsChanged;
            PropertyChanged -= HandlePropertyChanged;
        }
        #endregion

        #region properties

        private string _agenciesPlace;
        /// <summary>
        /// The setter always raises a notification, even for an unchanged value; it does not start
        /// a search itself.
        /// </summary>
        public string AgenciesPlace
        {
            get { return _agenciesPlace; }
            set
            {
                _agenciesPlace = value;
                RaisePropertyChanged(() => AgenciesPlace);
            }
        }

        private Location _selectedItem;
        public Location SelectedItem
        {
            get { return _selectedItem; }
            set
            {
                _selectedItem = value;
                RaisePropertyChanged(() => SelectedItem);
            }
        }

        /// <summary>
        /// Returns the model's list as it is, without a copy; OnSearchCompleted checks it for null
        /// before counting.
        /// </summary>
        public List<Location> SearchedLocations
        {
            get { return _locations.LocationsList; }
        }

        private ICommand _searchNearMeCommand;
        public ICommand SearchNearMeCommand
        {
            get
            {
                // Built on first access and reused; the tracker call happens before the permission
                // check and search.
                return _searchNearMeCommand ??
                    (_searchNearMeCommand = new ExclusiveRelayCommand(async () =>
                    {
                        _tracker.GeolocButtonClicked(null);
                        await SearchNearMe();
                    }));
            }
        }

        private async Task SearchNearMe()
        {
            // Resets the selection; HandlePropertyChanged ignores the null value, so no navigation
            // follows.
            SelectedItem = null;
            await
                _devicePermissionsService.DoWithPermission(async () =>
                {
                    try
                    {
                        await UpdateAgenciesListNearMe();
                    }
                    catch (Exception e)
                    {
                        // When the handler reports Valid, the failed search is scheduled to run
                        // again on the next app resume.
                        var handleStatus = await _locationExceptionHandlerService.HandleGPSException(e);
                        if (handleStatus == HandleGPSStatusEnum.Valid)
                        {
                            _applicationLifeCycle.OnAppResume += AutoRefreshSearchNearMe;
                        }
                    }
                }, Permission.Location, AppResources.PermissionGPSAgencyExplainMessage, AppResources.PermissionGPSAgencyExplainTitle);
        }

        private async void AutoRefreshSearchNearMe(long sleepTime)
        {
            // Unsubscribes before retrying, so each resume triggers one retry; another failure
            // subscribes again only once.
            _applicationLifeCycle.OnAppResume -= AutoRefreshSearchNearMe;
            await SearchNearMe();
        }


        #endregion

        public async void OnSearchCompleted()
        {
            // Awaits a direct search instead of a queued one, so the count below reflects the
            // current text. Blank text clears the list and leads to the not-found message.
            await UpdateFilterAsync(false);

            // Any result at all, even one, means the user must still pick a location from the
            // list.
            if (SearchedLocations != null && SearchedLocations.Count > 0)
            {
                // With this message, we inform the user that he has to necessarily choose a location
                await _dialogManager.ShowMessageAsync(AppResources.AutocompletionAgenciesLocationNotSelectedPopupMessage,
                                                         AppResources.AutocompletionAgenciesLocationNotSelectedPopupTitle,
                                                         AppResources.AutocompletionAgenciesLocationNotSelectedPopupButton);
            }
            else
            {
                await _dialogManager.ShowMessageAsync(AppResources.AutocompletionAgenciesLocationNotFoundPopupMessage,
                                                               AppResources.AutocompletionAgenciesLocationNotFoundPopupTitle,
                                                               AppResources.AutocompletionAgenciesLocationNotFoundPopupButton);
            }
        }
    }
}
