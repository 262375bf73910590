/*
 * Contract for a paged new install onboarding. It exposes the current page number and page count,
 * flags for the first, penultimate and last page, and the current page's image, title and message.
 * Its methods move between pages or end or skip onboarding.
 */
using SeldeTo.Core.Component.Navigation;

namespace prinevio.Sources.Pages.OnBoarding.NewInstall
{
    public interface IOnBoardingNewInstallViewModel : IPeViewModelBase, IPePageViewModel
    {
        int CurrentPageNumber { get; }
        int PageCount { get; }
        bool IsFirstPage { get; }
        bool IsPenultimatePage { get; }
        bool IsLastPage { get; }
        string ImageSource { get; }
        string Title { get; }
        string Message { get; }

        void GoToNextPage();
        void GoToPreviousPage();
        void EndOnBoardingButtonClicked();
        void SkipOnBoardingButtonClicked();
    }
}
