/*
 * Builds a multi-page container with one shared header, a navigation bar above a step progress
 * bar, that mirrors the view model of whichever child page is current. When the current page
 * changes or the container appears, the header is refreshed and the child's view model is told it
 * is appearing. The header copies the title, back command, step counts and right-button settings
 * from the child's UploadViewModelBase. It re-reads the right-button settings whenever that view
 * model reports a RightButtonIsVisible change. Pages whose binding context is not that type leave
 * the header as it was.
 */
using System;
using NodaTime;
using prinevio.Sources.Pages.Constants;
using prinevio.Sources.Res;
using SeldeTo.Core.Component;
using SeldeTo.Core.Component.Navigation.Page;
using SeldeTo.Core.Component.Steps;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Upload
{
    public class UploadPageBase : PeMultiPageWithHeader
    {

        // Navigation bar
        private readonly NavigationBar _navBar;

        // Progress bar
        private readonly StepBarView _progressBar;

        public UploadPageBase(Page firstPage) : base(firstPage)
        {
            // Hides the standard navigation bar so that only the custom header below is shown.
            NavigationPage.SetHasNavigationBar(this, false);

            _navBar = new NavigationBar
            {
                Style = StylesConstants.NAVIGATION_BAR,
            };

            _progressBar = new StepBarView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Start,
                Style = StylesConstants.STEP_BAR,
            };

            var uploadPageHeader = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Spacing = 0,
                Padding = new Thickness(0)
            };
            uploadPageHeader.Children.Add(_navBar);
            uploadPageHeader.Children.Add(_progressBar);
            
            HeaderView = uploadPageHeader;
		
            HeaderHeight = -1;
            // Runs once here so the header already reflects the first page before any page-change
            // event fires.
            UpdateHeader();
            // This subscription is removed again in RemoveListenersOnDispose.
            CurrentPageChanged += HandleCurrentPageChanged;
        }
        
        /// <summary>
        /// A null page, or one whose binding context is not an UploadViewModelBase, is ignored;
        /// otherwise the view model gets OnChildAppearing and then UpdateScreen, in that order.
        /// </summary>
        private void NotifyChildAppearing(BindableObject page)
        {
            if (page != null)
            {
                var innerPageVm = (page as BindableObject)?.BindingContext as UploadViewModelBase;
                if (innerPageVm != null)
                {
                    innerPageVm.OnChildAppearing();
                    innerPageVm.UpdateScreen();
                }
            }
        }
        
        // ViewModel
        public UploadViewModelBase Vm => (CurrentPage as BindableObject)?.BindingContext as UploadViewModelBase;

        public NavigationBar NavigationBar
        {
            get
            {
                return _navBar;
            }
        }

        private void HandleCurrentPageChanged(object sender, EventArgs e)
        {
            // Deferred to the main thread because both steps touch the UI; the header is refreshed
            // before the child is notified.
            Device.BeginInvokeOnMainThread(() =>
            {
                UpdateHeader();
                NotifyChildAppearing(CurrentPage);
            }
            );
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Notifies the current child each time the container appears, which covers showing the
            // same page again without a page change.
            NotifyChildAppearing(CurrentPage);
        }

        private void UpdateHeader()
        {
            // Check if current page view model is of type UploadViewModelBase 
            var currentPageViewModel = (CurrentPage as BindableObject)?.BindingContext as UploadViewModelBase;

            // Unsubscribe from binding context property changed event
            if (BindingContext is UploadViewModelBase bindingContext)
            {
                bindingContext.PropertyChanged -= HandleOnBindingContextPropertyChanged;
            }

            if (currentPageViewModel != null)
            {
                // subscribe to current page view model property changed event
                currentPageViewModel.PropertyChanged += HandleOnBindingContextPropertyChanged;

                // Update header title
                _navBar.Title = currentPageViewModel.Title;
                _navBar.BackCommand = currentPageViewModel.GoBackCommand;
                _navBar.BackButtonAccessibilityName = AppResources.AccessibilityBack;
                // The back button shows only before the last step and when moving back and forth
                // is allowed: with 3 steps, step 3 hides it, while step 2 shows it if allowed.
                _navBar.BackButtonIsVisible = currentPageViewModel.NumberOfStep != currentPageViewModel.CurrentStep && currentPageViewModel.AreBackAndForthAllowed;

                // Manage right button availability
                ManageRightButtonVisibility();

                _progressBar.NumberOfSteps = currentPageViewModel.NumberOfStep;
                _progressBar.CurrentStep = currentPageViewModel.CurrentStep;
                // The progress bar shows only for flows with more than one step that allow moving
                // back and forth, so a one-step flow has none.
                _progressBar.IsVisible = currentPageViewModel.NumberOfStep > 1 && currentPageViewModel.AreBackAndForthAllowed;
            }
        }
        
        public override void RemoveListenersOnDispose()
        {
            
            // Detaches the page-change handler before the base cleanup runs.
            CurrentPageChanged -= HandleCurrentPageChanged;
            base.RemoveListenersOnDispose();
        }
        
        public override bool OnAndroidBackButtonPressed()
        {
            // A PeContentPage child decides how the hardware back button is handled; any other
            // page type falls back to the base behaviour.
            if (CurrentPage is PeContentPage contentPage)
            {
                return contentPage.SendBackButtonPressed();
            }

            return base.OnAndroidBackButtonPressed();
        }

        private void ManageRightButtonVisibility()
        {
            // The view model is read inside the callback, so it uses the page that is current when
            // the callback runs, not when it was scheduled.
            Device.BeginInvokeOnMainThread(() =>
            {
                // Check if current page view model is of type UploadViewModelBase 
                var currentPageViewModel = (CurrentPage as BindableObject)?.BindingContext as UploadViewModelBase;

                if (currentPageViewModel != null)
                {
                    // Update header right button
                    _navBar.RightButtonIsVisible = currentPageViewModel.RightButtonIsVisible;
                    _navBar.RightButtonIconHeightRequest = (double)currentPageViewModel.HeaderRightButtonHeight;
                    _navBar.RightButtonIconWidthRequest = (double)currentPageViewModel.HeaderRightButtonWidth;
                    _navBar.RightButtonCommand = currentPageViewModel.RightButtonCommand;
                    // A blank or whitespace icon source is passed as null rather than as an empty
                    // path.
                    if (string.IsNullOrWhiteSpace(currentPageViewModel.RightButtonNormalIconSource))
                    {
                        _navBar.RightButtonNormalIconSource = null;
                    }
                    else
                    {
                        _navBar.RightButtonNormalIconSource = currentPageViewModel.RightButtonNormalIconSource;
                    }
                }
            });
        }

        // To update the header we have to react to right button property change when the event is triggered by viewmodel of inner page
        private void HandleOnBindingContextPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only a RightButtonIsVisible change triggers a refresh; changing the icon or command
            // alone updates the header only with the next visibility change or page change.
            if (e.PropertyName.Equals(nameof(UploadViewModelBase.RightButtonIsVisible)))
            {
                ManageRightButtonVisibility();
            }
        }
    }
}
