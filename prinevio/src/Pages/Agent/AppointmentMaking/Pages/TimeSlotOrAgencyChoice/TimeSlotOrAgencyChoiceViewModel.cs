/*
 * Drives a page that shows either an agency choice or a time slot choice while making an
 * appointment. Init builds a loading view model that calls LoadPlanning, and the planning count it
 * finds picks the PageState. Each PageState assignment refreshes the title and, while the page is
 * on screen, reports the page to the tracker again. GoBack reports the current state and clears
 * the manager's agency before navigating back.
 */
using System.ComponentModel;
using System.Threading.Tasks;
using System.Linq;
using NormeZo.DI;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Pages;
using prinevio.Sources.Pages.Component.Loading;
using SeldeTo.Core.Component.Navigation;
using prinevio.Sources.Model.AppointmentMaking;
using prinevio.Sources.Model.AppointmentMaking.Data;
using prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.AppointmentTypeChoice;
using prinevio.Sources.Res;
using prinevio.Sources.Services.Authenticated;

namespace prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.TimeSlotOrAgencyChoice
{
    public class TimeSlotOrAgencyChoiceViewModel : PeViewModelBase, ITimeSlotOrAgencyChoiceViewModel, IPeViewModelBase, IPePageViewModel, INotifyPropertyChanged
    {
        private readonly IAppointmentMakingManager _manager;
        private readonly ITimeSlotOrAgencyChoicePageTracker _tracker;
        /// <summary>
        /// True only between OnAppearing and OnDisappearing, so state changes made while the page
        /// is off screen are not reported to the tracker.
        /// </summary>
        private bool _isPageAppeared;
        private TimeSlotOrAgencyChoicePageState _pageState;
        private string _pageTitle;

        public ILoadingViewViewModel LoadingContext { get; private set; }

        public int AgencyCount => _manager.AgencyCount;

        public TimeSlotOrAgencyChoicePageState PageState
        {
            get => _pageState;
            // The field is stored before UpdatePageState runs because the title is read back from
            // PageState. Assigning the same value still refreshes and raises.
            internal set
            {
                _pageState = value;
                UpdatePageState();
                RaisePropertyChanged(nameof(PageState));
            }
        }

        public string PageTitle
        {
            get => _pageTitle;
            private set
            {
                _pageTitle = value;
                RaisePropertyChanged(nameof(PageTitle));
            }
        }

        public TimeSlotOrAgencyChoiceViewModel(ISessionManager session, ILoginNavigationService navigationService,
                                               IAppointmentMakingManager manager, ITimeSlotOrAgencyChoicePageTracker tracker) : base(session, navigationService)
        {
            _manager = manager;
            _tracker = tracker;
            _isPageAppeared = false;
            // Going through the property sets the loading title at once; no tracker call happens
            // because the page has not appeared yet.
            PageState = TimeSlotOrAgencyChoicePageState.None;
        }

        public void Init()
        {
            // LoadPlanning is handed over as the loading callback, and the loading view starts in
            // the LOADING state. Each call replaces the previous LoadingContext.
            LoadingContext = new LoadingViewViewModel(Session, NavigationService, LoadPlanning, 1000, LoadingState.LOADING);
        }

        public override void OnAppearing()
        {
            base.OnAppearing();
            _tracker.PageLaunched(this);
            _isPageAppeared = true;
        }

        public override void OnDisappearing()
        {
            base.OnDisappearing();
            _isPageAppeared = false;
        }

        public override Task GoBack()
        {
            _tracker.GoBackClicked(PageState);
            // The agency is cleared before base navigation so a later visit does not reuse it.
            _manager.ResetAgency();
            return base.GoBack();
        }

        /// <summary>
        /// Picks the page state from the manager's plannings. A planning already selected skips the
        /// fetch, and a null result gives ERROR and leaves PageState unchanged. No plannings gives
        /// NoTimeSlotAvailable and more than one gives AgencyChoice; for example, three plannings
        /// mean the user picks an agency. Exactly one is selected automatically, so the page goes
        /// straight to time slots.
        /// </summary>
        internal async Task<LoadingViewNextState> LoadPlanning()
        {
            if (_manager.Planning != null)
            {
                PageState = TimeSlotOrAgencyChoicePageState.TimeSlotChoice;
                return new LoadingViewNextState(LoadingState.LOADED);
            }

            var plannings = await _manager.GetPlannings();

            if (plannings == null)
            {
                return new LoadingViewNextState(LoadingState.ERROR);
            }
            
            if (!plannings.Any())
            {
                PageState = TimeSlotOrAgencyChoicePageState.NoTimeSlotAvailable;
                return new LoadingViewNextState(LoadingState.LOADED);
            }

            if (plannings.Count > 1)
            {
                PageState = TimeSlotOrAgencyChoicePageState.AgencyChoice;
                return new LoadingViewNextState(LoadingState.LOADED);
            }

            // The single planning is selected before the state changes to TimeSlotChoice.
            SelectPlanning(plannings.First());
            PageState = TimeSlotOrAgencyChoicePageState.TimeSlotChoice;
            return new LoadingViewNextState(LoadingState.LOADED);
        }

        private void UpdatePageState()
        {
            UpdatePageTitle();
            
            if (_isPageAppeared)
            {
                _tracker.PageLaunched(this);
            }
        }

        private void UpdatePageTitle()
        {
            // NoTimeSlotAvailable shares the time slot title; None and any unlisted state fall
            // back to the loading title.
            switch (PageState)
            {
                case TimeSlotOrAgencyChoicePageState.AgencyChoice:
                    PageTitle = AppResources.TimeSlotOrAgencyChoicePageAgencyStateTitle;
                    break;
                case TimeSlotOrAgencyChoicePageState.TimeSlotChoice:
                case TimeSlotOrAgencyChoicePageState.NoTimeSlotAvailable:
                    PageTitle = AppResources.TimeSlotOrAgencyChoicePageTimeSlotStateTitle;
                    break;
                default:
                    PageTitle = AppResources.TimeSlotOrAgencyChoicePageLoadingStateTitle;
                    break;
            }
        }

        private void SelectPlanning(Planning planning)
        {
            // The planning's agency is saved only for agency appointments, but the planning is
            // selected in every case.
            if (_manager.AppointmentRequest.Type == AppointmentType.Agency)
            {
                _manager.SaveAgency(planning.Agency);
            }
            _manager.SelectPlanning(planning);
        }
    }
}
