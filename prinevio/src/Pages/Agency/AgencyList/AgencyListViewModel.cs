/*
 * Runs the agency list page. Init stores the navigation parameters, sets a provisional title and
 * builds a loading context around LoadDataAction. A load asks the agency manager for a search,
 * then updates the title, the flat list of cell view models and the agency count. If the load
 * fails, it logs the error, tracks it and reports an error state instead. OnAppearing reloads
 * through the loading context only when the manager reports that agencies need refreshing. The
 * select and map commands record the action, then navigate with the same InitParams.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using prinevio.Sources.Model.Agency;
using prinevio.Sources.Model.Agency.Data;
using prinevio.Sources.Model.Agency.Search;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Pages.Agency.AgencyList.Components.ViewCells;
using prinevio.Sources.Pages.Agency.AgencyList.Components.ViewCells.Agency;
using prinevio.Sources.Pages.Agency.AgencyList.Components.ViewCells.Title;
using prinevio.Sources.Pages.Agency.AgencyList.Components.ViewCells.Separator;
using prinevio.Sources.Pages.Component.Loading;
using prinevio.Sources.Res;
using prinevio.Sources.Services.Authenticated;
using NormeZo.LoggerFacade;
using NormeZo.Tasks.Executors;
using NormeZo.Utils.Commands;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Agency.AgencyList
{
    public class AgencyListViewModel: PeViewModelBase, IAgencyListViewModel
    {
        private readonly NormeZo.LoggerFacade.ILogger Logger = NormeZo.LoggerFacade.Log.ForContext<AgencyListViewModel>();

        private readonly ITaskExecutor _taskExecutor;
        private readonly IAgencyManager _agencyManager;
        private readonly IAgencyListPageTracker _tracker;
        private readonly IAgencyListCellViewModelFactory _agencyCellFactory;

        /// <summary>
        /// Count from the last successful load. Init resets it to 0, and a failed load leaves it
        /// unchanged, so OnAppearing may report an earlier value.
        /// </summary>
        private int _totalAgencies;
        private ICommand _selectAgencyCommand;
        private ICommand _goToMapCommand;
        private IEnumerable<IAgencyListCellViewModel> _cellViewModels;
        private string _pageTitle;

        internal AgencyPagesInitParams InitParams { get; set; }

        public AgencyListViewModel(
            ISessionManager session,
            ILoginNavigationService navigationService,
            ITaskExecutor taskExecutor,
            IAgencyManager agencyManager,
            IAgencyListPageTracker tracker,
            IAgencyListCellViewModelFactory agencyCellFactory)
            : base(session, navigationService)
        {
            _taskExecutor = taskExecutor;
            _agencyManager = agencyManager;
            _tracker = tracker;
            _agencyCellFactory = agencyCellFactory;

            // Starts as an empty list, not null, until the first successful load replaces it.
            CellViewModels = new List<IAgencyListCellViewModel>();
        }

        /// <summary>
        /// Must run before OnAppearing, because LoadingContext is created only here and
        /// RefreshAgenciesIfNeeded uses it. InitParams is rebuilt, keeping IsSearchPlacePageOpened
        /// and setting the second argument to true.
        /// </summary>
        public void Init(AgencyPagesInitParams initParams, string initialPlaceName)
        {
            InitParams = new AgencyPagesInitParams(initParams.IsSearchPlacePageOpened, true);
            PageTitle = BuildPageTitle(initialPlaceName);
            _totalAgencies = 0;

            LoadingContext = new LoadingViewViewModel(Session, NavigationService,
                LoadDataAction);
        }

        public override void OnAppearing()
        {
            // A reload is only started here, so the count reported two lines below is whatever
            // _totalAgencies holds at that moment. That is the previous load's value unless the
            // new load has already finished.
            RefreshAgenciesIfNeeded();

            _tracker.PageLaunched();
            _tracker.UpdateAgencyCount(_totalAgencies);
            base.OnAppearing();
        }

        public override Task GoBack()
        {
            _tracker.GoBackClicked();
            return base.GoBack();
        }

        private void RefreshAgenciesIfNeeded()
        {
            if (_agencyManager.NeedRefreshAgencies)
            {
                // While a reload is pending, the title falls back to the loading title; a
                // successful load replaces it.
                PageTitle = BuildPageTitle(string.Empty);
                // The reload is handed to the task executor without being awaited, so OnAppearing
                // does not wait for it.
                _taskExecutor.Execute(async () => await LoadingContext.UpdateData());
            }
        }

        /// <summary>
        /// Each read returns a new delegate; Init captures one and gives it to the loading view
        /// model. Any exception from the search or from rebuilding the cells is caught and turned
        /// into an ERROR state, leaving the previous cells and count in place. Otherwise the state
        /// is LOADED.
        /// </summary>
        internal Func<Task<LoadingViewNextState>> LoadDataAction => async () =>
        {
            try
            {
                var searchResult = await _agencyManager.SearchAgencies();

                // Must run before UpdateViewModels, because the near-agencies title reads
                // PageTitle. Example: a searched place "Lyon" sets PageTitle to "Lyon", and the
                // near title is formatted from PrefixOfInFrench("Lyon"). An empty place name keeps
                // the loading title, and that title is what gets prefixed.
                PageTitle = BuildPageTitle(searchResult.SearchedPlaceName);
                UpdateViewModels(searchResult);
                _totalAgencies = searchResult.TotalAgenciesCount;
                _tracker.UpdateAgencyCount(_totalAgencies);
            }
            catch (Exception e)
            {
                Logger.Error("Loading Page Agencies search result failed", e);
                _tracker.AgencyListHadError();
                return new LoadingViewNextState(LoadingState.ERROR);
            }
            return new LoadingViewNextState(LoadingState.LOADED);
        };

        /// <summary>
        /// Builds the list locally and assigns it once, so listeners get a single change
        /// notification for a new reference. Example on a tablet with 2 agencies and 3 near
        /// agencies: separator, title, 2 agency cells, separator, title, 3 agency cells, separator,
        /// which makes 9 items. With no results a phone gets an empty list and a tablet gets two
        /// separators.
        /// </summary>
        internal void UpdateViewModels(IAgenciesSearchResult searchResult)
        {
            var cellViewModels = new List<IAgencyListCellViewModel>();
            if (Device.Idiom == TargetIdiom.Tablet)
            {
                cellViewModels.Add(_agencyCellFactory.CreateSeparator());
            }

            if (searchResult.HasAgencies)
            {
                cellViewModels.Add(_agencyCellFactory.CreateTitle(BuildAgenciesSectionTitle(searchResult.Agencies)));
                cellViewModels.AddRange(_agencyCellFactory.CreateAgencyList(searchResult.Agencies, SelectAgencyCommand));
            }

            if (searchResult.HasNearAgencies)
            {
                // The middle separator appears only when both sections are present.
                if (searchResult.HasAgencies)
                {
                    cellViewModels.Add(_agencyCellFactory.CreateSeparator());
                }

                cellViewModels.Add(_agencyCellFactory.CreateTitle(BuildNearAgenciesSectionTitle()));
                cellViewModels.AddRange(_agencyCellFactory.CreateAgencyList(searchResult.NearAgencies, SelectAgencyCommand));
            }

            if (Device.Idiom == TargetIdiom.Tablet)
            {
                cellViewModels.Add(_agencyCellFactory.CreateSeparator());
            }

            CellViewModels = cellViewModels;
        }

        private string BuildPageTitle(string placeName)
        {
            if (string.IsNullOrEmpty(placeName))
            {
                return AppResources.AgencyListLoadingPageTitle;
            }

            return placeName;
        }

        /// <summary>
        /// The singular title is used only for exactly one agency; any other count takes the plural
        /// title.
        /// </summary>
        internal string BuildAgenciesSectionTitle(IEnumerable<AgencyData> agencies)
        {
            return agencies.Count() == 1
                ? AppResources.AgencyListOneAgencySectionTitle
                : AppResources.AgencyListMultipleAgenciesSectionTitle;
        }

        private string BuildNearAgenciesSectionTitle()
        {
            return string.Format(AppResources.AgencyListNearAgencySectionTitle, Sources.Utils.StringUtils.PrefixOfInFrench(PageTitle));
        }

        /// <summary>
        /// Created on first read and reused afterwards, so every agency cell shares one instance.
        /// The selection is tracked before navigating, and the chosen AgencyData and the current
        /// InitParams are passed to the details page.
        /// </summary>
        public ICommand SelectAgencyCommand => _selectAgencyCommand ?? (_selectAgencyCommand = new ExclusiveCommand<AgencyData>(
            async agency =>
            {
                _tracker.OnAgencySelected();
                await NavigationService.NavigateTo("AgencyDetailsPage", true, false,
                    agency,
                    InitParams);
            }));

        /// <summary>
        /// Created lazily in the same way; only InitParams are passed to the map page.
        /// </summary>
        public ICommand GoToMapCommand => _goToMapCommand ?? (_goToMapCommand = new ExclusiveCommand(
            async agency =>
            {
                _tracker.GoToMapClicked();
                await NavigationService.NavigateTo("AgencyMapPage", true, false,
                    InitParams);
            }));

        public ILoadingViewViewModel LoadingContext { get; private set; }

        public IEnumerable<IAgencyListCellViewModel> CellViewModels
        {
            get { return _cellViewModels; }
            private set
            {
                // Reference comparison: assigning the same list instance raises no notification,
                // while any new list does.
                if (_cellViewModels != value)
                {
                    _cellViewModels = value;
                    RaisePropertyChanged();
                }
            }
        }

        public string PageTitle
        {
            get { return _pageTitle; }
            private set
            {
                // Strings compare by value, so setting an equal title raises no notification.
                if (_pageTitle != value)
                {
                    _pageTitle = value;
                    RaisePropertyChanged();
                }
            }
        }
    }
}
