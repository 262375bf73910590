/*
 * Tracking hooks for the update onboarding page's launch and end button.
 */
namespace prinevio.Sources.Pages.OnBoarding.Update
{
    public interface IOnBoardingUpdatePageTracker
    {
        void PageLaunched(IOnBoardingUpdateViewModel viewModel);
        void EndButtonClicked(IOnBoardingUpdateViewModel viewModel);
    }
}
