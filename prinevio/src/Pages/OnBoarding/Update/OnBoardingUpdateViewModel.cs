/*
 * Drives the update onboarding screen, which shows a fixed description. Appearing logs a screen
 * view. The end command logs the click, then marks onboarding done and navigates to the service's
 * onboarding page. It then clears navigation history and broadcasts that update onboarding has
 * finished.
 */
using System.Threading.Tasks;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using prinevio.Sources.Messaging;
using prinevio.Sources.Model.Onboarding;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Services.Authenticated;
using prinevio.Sources.Res;
using SeldeTo.Core.Components.Onboarding.Services;
using NormeZo.Utils.Commands;

namespace prinevio.Sources.Pages.OnBoarding.Update
{
    public class OnBoardingUpdateViewModel : PeViewModelBase, IOnBoardingUpdateViewModel
    {
        private readonly IOnboardingService _onBoardingService;
        private readonly IMessenger _messenger;
        private readonly IOnBoardingUpdatePageTracker _tracker;
        private ExclusiveCommand _endOnBoardingCommand;

        public OnBoardingUpdateViewModel(ISessionManager session, ILoginNavigationService navigationService, IOnboardingService onBoardingService, IMessenger messenger, IOnBoardingUpdatePageTracker tracker) : base(session, navigationService)
        {
            _onBoardingService = onBoardingService;
            _messenger = messenger;
            _tracker = tracker;
        }

        public override void OnAppearing()
        {
            base.OnAppearing();
            _tracker.PageLaunched(this);
        }

        internal async Task EndOnBoarding()
        {
            // This runs before any navigation, so completion is recorded even if a later step
            // throws.
            _onBoardingService.MarkOnboardingAsDone();
            await NavigationService.NavigateTo(_onBoardingService.GetOnboardingPage(), true, false);
            // History is cleared only after navigation finishes.
            await NavigationService.ClearHistory();
            // The message goes out last, after navigation and history clearing have both finished.
            _messenger.Send(new OnboardingDoneMessage(this, OnboardingCategory.UPDATE));
        }

        public System.Windows.Input.ICommand EndOnBoardingCommand
        {
            get
            {
                // The command is created on first read and cached, so every later read returns the
                // same instance.
                return _endOnBoardingCommand ?? (_endOnBoardingCommand = new ExclusiveCommand(async () =>
                {
                    _tracker.EndButtonClicked(this);
                    await EndOnBoarding();
                }));
            }
        }

        public string Message => AppResources.OnboardingUpdateAppointmentsDescription;
    }
}
