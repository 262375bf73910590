/*
 * Tracking hooks for the new install onboarding: launch, skip, end, and moves to the next or
 * previous page, each given the view model.
 */
namespace prinevio.Sources.Pages.OnBoarding.NewInstall
{
    public interface IOnBoardingNewInstallPageTracker
    {
        void PageLaunched(IOnBoardingNewInstallViewModel viewModel);
        void SkipButtonClicked(IOnBoardingNewInstallViewModel viewModel);
        void EndButtonClicked(IOnBoardingNewInstallViewModel viewModel);
        void GoToNextPage(IOnBoardingNewInstallViewModel viewModel);
        void GoToPreviousPage(IOnBoardingNewInstallViewModel viewModel);
    }
}
