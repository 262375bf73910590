/*
 * Runs a three-page onboarding sequence in which the page number drives every derived property.
 * Setting CurrentPageNumber refreshes the flags, image, title and message from a fixed page list
 * and logs a page view. Next and previous stop at the ends of the list. Skip and end both mark
 * onboarding done, navigate away, clear history and then broadcast a completion message.
 */
using prinevio.Sources.Messaging;
using SeldeTo.Core.Components.Onboarding.Services;
using System.Collections.Generic;
using System.Threading.Tasks;
using NormeZo.CrossDevice;
using GalaSoft.MvvmLight.Messaging;
using prinevio.Sources.Model.Onboarding;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Pages.OnBoarding.NewInstall.Components;
using prinevio.Sources.Services.Authenticated;

namespace prinevio.Sources.Pages.OnBoarding.NewInstall
{
    public class OnBoardingNewInstallViewModel : PeViewModelBase, IOnBoardingNewInstallViewModel
    {
        private readonly IOnboardingService _onBoardingService;
        private readonly IMessenger _messenger;
        private readonly IOnBoardingNewInstallPageTracker _tracker;

        /// <summary>
        /// Pages are stored in display order, and the list index is CurrentPageNumber - 1, so page
        /// 1 maps to element 0.
        /// </summary>
        private readonly List<OnBoardingPageData> _pageDataList;
        private int _currentPageNumber;
        private bool _isLastPage;
        private string _imageSource;
        private string _title;
        private string _message;

        public OnBoardingNewInstallViewModel(ISessionManager session,
            ILoginNavigationService navigationService,
            IOnboardingService onBoardingService,
            IMessenger messenger,
            IOnBoardingNewInstallPageTracker tracker)
            : base(session, navigationService)
        {
            _onBoardingService = onBoardingService;
            _messenger = messenger;
            _tracker = tracker;
            _pageDataList = new List<OnBoardingPageData>{
                OnBoardingPageDataFactory.CreatePage1Data(),
                OnBoardingPageDataFactory.CreatePage2Data(),
                OnBoardingPageDataFactory.CreatePage3Data()
            };
            // _currentPageNumber starts at 0, so this change passes the equality guard and runs
            // UpdateCurrentPage. That fills every display property and flag before the view binds,
            // and it also logs a page launch.
            CurrentPageNumber = 1;
        }

        public void GoToNextPage()
        {
            // Guarding on IsLastPage keeps the page number within 1..PageCount. The tracker is
            // called before the increment, so it sees the page being left.
            if (!IsLastPage)
            {
                _tracker.GoToNextPage(this);
                CurrentPageNumber++;
            }
        }

        public void GoToPreviousPage()
        {
            // This mirrors GoToNextPage at the lower bound: on page 1, nothing is tracked or
            // changed.
            if (!IsFirstPage)
            {
                _tracker.GoToPreviousPage(this);
                CurrentPageNumber--;
            }
        }

        public void EndOnBoardingButtonClicked()
        {
            _tracker.EndButtonClicked(this);
            // EndOnBoarding is started through MainThread.Invoke with an async lambda, so this
            // method returns without waiting for navigation to finish.
            MainThread.Invoke(async () => await EndOnBoarding());
        }

        public void SkipOnBoardingButtonClicked()
        {
            _tracker.SkipButtonClicked(this);
            MainThread.Invoke(async () => await EndOnBoarding());
        }

        internal async Task EndOnBoarding()
        {
            // The steps run in order: the service is marked done, then navigation happens, then
            // history is cleared once the new page is shown, and only then are listeners told that
            // onboarding finished.
            _onBoardingService.MarkOnboardingAsDone();
            await NavigationService.NavigateTo(_onBoardingService.GetOnboardingPage());
            await NavigationService.ClearHistory();
            _messenger.Send(new OnboardingDoneMessage(this, OnboardingCategory.NEW_INSTALL));
        }

        internal void UpdateCurrentPage()
        {
            _tracker.PageLaunched(this);
            IsFirstPage = CurrentPageNumber == 1;
            // With three pages, page 2 sets IsPenultimatePage true, while page 3 sets IsLastPage
            // true and IsPenultimatePage false.
            IsPenultimatePage = CurrentPageNumber == PageCount - 1;
            IsLastPage = CurrentPageNumber == PageCount;
            // The indexer expects CurrentPageNumber to be between 1 and PageCount, and a value
            // outside that range throws.
            var currentPageData = _pageDataList[CurrentPageNumber - 1];
            ImageSource = currentPageData.AnimationSource;
            Title = currentPageData.Title;
            Message = currentPageData.Message;
        }

        public int PageCount => _pageDataList.Count;

        public bool IsFirstPage { get; private set; }
        public bool IsPenultimatePage { get; private set; }
        public int CurrentPageNumber
        {
            get => _currentPageNumber;
            internal set
            {
                // Equal values are ignored, so setting the same page neither raises a notification
                // nor logs another page launch.
                if (value != _currentPageNumber)
                {
                    _currentPageNumber = value;
                    RaisePropertyChanged(nameof(CurrentPageNumber));
                    UpdateCurrentPage();
                }
            }
        }
        public bool IsLastPage
        {
            get => _isLastPage;
            private set
            {
                if (value != _isLastPage)
                {
                    _isLastPage = value;
                    RaisePropertyChanged(() => IsLastPage);
                }
            }
        }

        public string ImageSource
        {
            get => _imageSource;
            private set
            {
                if (value != _imageSource)
                {
                    _imageSource = value;
                    RaisePropertyChanged(nameof(ImageSource));
                }
            }
        }

        public string Title
        {
            get => _title;
            private set
            {
                if (value != _title)
                {
                    _title = value;
                    RaisePropertyChanged(() => Title);
                }
            }
        }

        public string Message
        {
            get => _message;
            private set
            {
                if (value != _message)
                {
                    _message = value;
                    RaisePropertyChanged(() => Message);
                }
            }
        }
    }
}
