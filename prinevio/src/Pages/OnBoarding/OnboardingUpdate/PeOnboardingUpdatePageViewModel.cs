/*
 * View model for the onboarding update page. It reports a page launch to the tracker each time the
 * page appears, and records which carousel page is showing as a one-based number. The end and skip
 * commands each log their own tracker event, then share EndOnboarding. That method raises
 * OnOnboardingDone, tells the onboarding service onboarding is finished, and then replaces the
 * navigation root with the page the service supplies.
 */
using System;
using System.Threading.Tasks;
using SeldeTo.Core.Commands;
using SeldeTo.Core.Services.Navigation;
using SeldeTo.Core.Services.Onboarding;
using SeldeTo.Core.Session;
using prinevio.Sources.Model.User;
using prinevio.Sources.Res;

namespace prinevio.Sources.Pages.Onboarding.OnboardingUpdate
{
    public class PeOnboardingUpdatePageViewModel : PeViewModelBase
    {
        private readonly PeOnboardingUpdatePageTracker _tracker;
        private readonly IOnboardingService _onboardingService;
        private ExclusiveRelayCommand _endOnboardingPageCommand;
        private ExclusiveRelayCommand _skipOnboardingPageCommand;
        public event Action OnOnboardingDone = () => { };
        /// <summary>
        /// One-based page number, matching what OnCurrentPageChanged stores for the first page.
        /// </summary>
        public int CurrentPageIndex { get; set; } = 1;

        public PeOnboardingUpdatePageViewModel(IPeLoginNavigationService<IPeUser> navigationService, 
            ISessionManager<IPeUser> session, 
            PeOnboardingUpdatePageTracker tracker, 
            IOnboardingService onboardingService) 
            : base(session, navigationService)
        {
            _onboardingService = onboardingService;
            _tracker = tracker;
        }

        public override void OnAppearing()
        {
            base.OnAppearing();
            SendPageEvent();
        }

        /// <summary>
        /// Created on first access and cached, so every later read returns the same command
        /// instance.
        /// </summary>
        public ExclusiveRelayCommand EndOnboardingPageCommand => _endOnboardingPageCommand ?? (_endOnboardingPageCommand = new ExclusiveRelayCommand(async () =>
        {
            _tracker.EndButtonClicked(this);
            await EndOnboarding();
        }));

        public ExclusiveRelayCommand SkipOnboardingPageCommand => _skipOnboardingPageCommand ?? (_skipOnboardingPageCommand = new ExclusiveRelayCommand(async () =>
        {
            _tracker.SkipButtonClicked(this);
            await EndOnboarding();
        }));

        private async Task EndOnboarding()
        {
            // Subscribers are notified before the service is told and before navigation, so they
            // run while this page is still the current root.
            OnOnboardingDone.Invoke();
            _onboardingService.NotifyOnboardingDone();
            await NavigationService.NavigateToRootWithNewRootAndNewStack(_onboardingService.GetRootPage(), true);
        }

        public void OnCurrentPageChanged(int pageIndex)
        {
            // Adds one to the incoming index, so index 0 gives 1, the same as the initial value.
            CurrentPageIndex = pageIndex + 1;
        }

        private void SendPageEvent()
        {
            _tracker.PageLaunched(this);
        }

        public string OnboardingUpdatePage1FirstMessage => AppResources.OnboardingUpdatePage1FirstMessage;
        public string OnboardingUpdatePage1SecondMessage => AppResources.OnboardingUpdatePage1SecondMessage;
    }
}
