/*
 * Runs a multi-page status update flow under one shared header, a navigation bar above a step bar,
 * that mirrors the view model of whichever child page is current. The constructor builds the
 * header and fills it once. Each later page change re-binds the header to the new page's view
 * model, moves the PropertyChanged subscription off the previous one, and then tells the new view
 * model its page is appearing. The container's own OnAppearing repeats that notification. The
 * right button is refreshed whenever the view model reports a RightButtonIsVisible change.
 */
using System;
using System.ComponentModel;
using SeldeTo.Core.Component;
using SeldeTo.Core.Component.Navigation.Page;
using SeldeTo.Core.Component.Steps;
using prinevio.Sources.Pages.Constants;
using prinevio.Sources.Res;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.StatusUpdate
{
    public class StatusUpdateDeclarationPage : PeMultiPageWithHeader
    {
        private NavigationBar _navBar;
        private StepBarView _progressBar;

        /// <summary>
        /// Init reads CurrentPage, so the header shows whatever page the base constructor made
        /// current. Later page switches reach the header only through the handler subscribed after
        /// Init.
        /// </summary>
        public StatusUpdateDeclarationPage(Page firstPage) : base(firstPage)
        {
            NavigationPage.SetHasNavigationBar(this, false);
            Init();
            CurrentPageChanged += HandleCurrentPageChanged;
        }

        /// <summary>
        /// Only a child whose binding context is a StatusUpdateViewModelBase is notified. A null
        /// page or any other context is silently ignored.
        /// </summary>
        private void NotifyChildAppearing(BindableObject page)
        {
            if (page != null)
            {
                var viewModel = page.BindingContext as StatusUpdateViewModelBase;
                if (viewModel != null)
                {
                    viewModel.OnChildAppearing();
                }
            }
        }

        private void Init()
        {
            _progressBar = new StepBarView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Start,
                Style = StylesConstants.STEP_BAR,
            };

            _navBar = new NavigationBar
            {
                Style = StylesConstants.NAVIGATION_BAR
            };

            var stackLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Start,
                Spacing = 0,
                Padding = 0
            };
            
            stackLayout.Children.Add(_navBar);
            stackLayout.Children.Add(_progressBar);

            // The nav bar sits on top and the step bar below it, with no spacing or padding
            // between them.
            HeaderView = stackLayout;

            UpdateHeader();
        }

        /// <summary>
        /// Null when there is no current page or its binding context is not a
        /// StatusUpdateViewModelBase.
        /// </summary>
        public StatusUpdateViewModelBase Vm => CurrentPage?.BindingContext as StatusUpdateViewModelBase;

        public NavigationBar NavigationBar => _navBar;

        private void UpdateHeader()
        {
            if (CurrentPage != null)
            {
                var currentPageViewModel = CurrentPage.BindingContext as StatusUpdateViewModelBase;
                // This page's own BindingContext still holds the previous child's view model, so
                // it is unsubscribed before being replaced. This keeps a page that is no longer
                // shown from changing the right button.
                var oldViewModel = BindingContext as StatusUpdateViewModelBase;
                if (oldViewModel != null)
                {
                    oldViewModel.PropertyChanged -= HandleOnBindingContextPropertyChanged;
                }

                // If the new context is not a StatusUpdateViewModelBase, BindingContext becomes
                // null and the header controls keep their previous values.
                BindingContext = currentPageViewModel;

                if (currentPageViewModel != null)
                {
                    currentPageViewModel.PropertyChanged += HandleOnBindingContextPropertyChanged;

                    _navBar.Title = currentPageViewModel.Title;
                    _navBar.BackCommand = currentPageViewModel.GoBackCommand;
                    // NOTE: avec NVDA, le texte des Chaînes constantes AppResources est bien prononcé, mais pas le contenu de la propriété Title
                    _navBar.BackButtonAccessibilityName = AppResources.AccessibilityBack;
                    _navBar.BackButtonIsVisible = currentPageViewModel.BackButtonIsVisible;
                    ManageRightButtonVisibility();
                    _progressBar.NumberOfSteps = currentPageViewModel.NumberOfSteps;
                    _progressBar.CurrentStep = currentPageViewModel.CurrentStep;
                    // The step bar needs both the flag and at least two steps. For example,
                    // NumberOfSteps = 1 hides it even when ProgressBarIsVisible is true.
                    _progressBar.IsVisible = currentPageViewModel.ProgressBarIsVisible && currentPageViewModel.NumberOfSteps > 1;
                }
            }
        }

        private void ManageRightButtonVisibility()
        {
            if (CurrentPage.BindingContext is StatusUpdateViewModelBase currentPageViewModel)
            {
                _navBar.RightButtonIsVisible = currentPageViewModel.RightButtonIsVisible;
                _navBar.RightButtonIconHeightRequest = currentPageViewModel.HeaderRightButtonHeight;
                _navBar.RightButtonIconWidthRequest = currentPageViewModel.HeaderRightButtonWidth;
                _navBar.RightButtonAccessibilityName = currentPageViewModel.HeaderRightButtonAccessibilityText;

                // Command and icon are only assigned when the button is visible. When it is
                // hidden, the earlier values stay on the nav bar unchanged.
                if (currentPageViewModel.RightButtonIsVisible)
                {
                    _navBar.RightButtonCommand = currentPageViewModel.RightButtonCommand;
                    _navBar.RightButtonNormalIconSource = currentPageViewModel.RightButtonNormalIconSource;
                }
            }
        }

        private void HandleOnBindingContextPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only this property triggers a refresh. Changes to Title or step values show up only
            // at the next page change.
            if (e.PropertyName.Equals(nameof(StatusUpdateViewModelBase.RightButtonIsVisible)))
            {
                ManageRightButtonVisibility();
            }
        }

        /// <summary>
        ///   Event to update title based on current page. Maybe a simpler solution will appear on new Xamarin release
        /// </summary>
        private void HandleCurrentPageChanged(object sender, EventArgs e)
        {
            // Deferred to the main thread, so both steps run after the event returns. The header
            // is rebound before the view model is told it is appearing.
            Device.BeginInvokeOnMainThread(() =>
            {
                UpdateHeader();
                NotifyChildAppearing(CurrentPage);
            });
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Pour fix un pb d'accessibilité Android :
            // Lors du retour arrière (ex: votre loisir/formation) pour aller sur (ex: votre rechercheur d'emploi),
            // Par défaut, le framework de navigation permet d'appeler la méthode OnAppearing() du child présent avant le retour
            // (ex : celle de votre loisir/formation), alors que OnAppearing() de (ex: votre rechercheur d'emploi) n'est jamais appelée.
            Device.BeginInvokeOnMainThread(() =>
            {
                // Runs after base.OnAppearing has finished, and reaches the current view model
                // directly rather than relying on the child's own OnAppearing.
                NotifyChildAppearing(CurrentPage);
            });
        }

        public override void RemoveListenersOnDispose()
        {
            // Removes the handler added in the constructor before the base cleanup runs.
            CurrentPageChanged -= HandleCurrentPageChanged;
            base.RemoveListenersOnDispose();
        }

        public override bool OnAndroidBackButtonPressed()
        {
            // The back press goes to the current child if it is a PeContentPage, and that child's
            // answer is returned. Otherwise the base behaviour decides.
            return (CurrentPage as PeContentPage)?.SendBackButtonPressed() ?? base.OnAndroidBackButtonPressed();
        }
    }
}
