/*
 * Runs an onboarding carousel. The view reports the visible page through OnCurrentPageChanged and
 * calls OnBoardingStarted to log a page event. The End and Skip commands each log their own click,
 * then run the same EndOnboarding path. That path raises OnOnboardingDone, tells the onboarding
 * service, then replaces the navigation stack with the root page the service returns.
 */
namespace prinevio.Sources.Pages.Onboarding.OnboardingNewInstall
{
    using SeldeTo.Core.Commands;
    using SeldeTo.Core.Services.Navigation;
    using SeldeTo.Core.Services.Onboarding;
    using SeldeTo.Core.Session;
    using Domains.Navigation;
    using Model.User;
    using System;
    using System.Threading.Tasks;
    using Res;

    public class OnboardingPageViewModel : PeViewModelBase
    {
        private readonly IOnboardingService _boardingService;
        private readonly OnboardingPageTracker _tracker;

        private ExclusiveRelayCommand _endOnboardingPageCommand;
        private ExclusiveRelayCommand _skipOnboardingPageCommand;

        /// <summary>
        /// This index is 1-based, unlike the 0-based index that the view passes in.
        /// </summary>
        public int CurrentPageIndex { get; set; } = 1;


        public OnboardingPageViewModel(IPeLoginNavigationService<IPeUser> navigationService, ISessionManager<IPeUser> session
            , OnboardingPageTracker tracker, IOnboardingService boardingService) : base(session, navigationService)
        {
            _boardingService = boardingService;
            _tracker = tracker;
        }

        /// <summary>
        /// The command is created on the first read and cached, so bindings always get the same
        /// instance.
        /// </summary>
        public ExclusiveRelayCommand EndOnboardingPageCommand => 
            _endOnboardingPageCommand ?? (_endOnboardingPageCommand = new ExclusiveRelayCommand(async () =>
            {
                _tracker.EndButtonClicked(this);
                await EndOnboarding();

            }));

        public ExclusiveRelayCommand SkipOnboardingPageCommand => 
            _skipOnboardingPageCommand ?? (_skipOnboardingPageCommand = new ExclusiveRelayCommand(async () =>
            {
                _tracker.SkipButtonClicked(this);
                await EndOnboarding();
            }));

        /// <summary>
        /// Starting with an empty delegate means EndOnboarding can raise the event when nobody has
        /// subscribed.
        /// </summary>
        public event Action OnOnboardingDone = () => { };

        public void OnCurrentPageChanged(int pageIndex)
        {
            // Converts the 0-based index to 1-based; for example, the first page reports 0 and
            // CurrentPageIndex becomes 1.
            CurrentPageIndex = pageIndex + 1;
        }

        public string OnboardingPage1Description => AppResources.OnboardingPage1Description;        

        private void SendPageEvent()
        {
            _tracker.PageLaunched(this);
        }

        private async Task EndOnboarding()
        {
            OnOnboardingDone();
            _boardingService.NotifyOnboardingDone();
            // The call is awaited, so the command's task ends only after the new root page is in
            // place.
            await NavigationService.NavigateToRootWithNewRootAndNewStack(_boardingService.GetRootPage());
        }


        public void OnBoardingStarted()
        {
            SendPageEvent();
        }
    }
}
