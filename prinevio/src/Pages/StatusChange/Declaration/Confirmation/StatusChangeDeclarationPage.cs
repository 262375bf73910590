/*
 * Hosts the pages of a status-change declaration flow under one shared header made of a navigation
 * bar and a step progress bar. Whenever the current page changes, and when the container itself
 * appears, it tells the current page's view model that it is appearing and then copies that view
 * model's title, back command, back-button visibility and step numbers into the header. A page
 * whose binding context is not a StatusChangeDeclarationViewModelBase leaves the header as it was.
 * The Android back button goes to the current page when it is a PeContentPage.
 */
using System;
using SeldeTo.Core.Component;
using SeldeTo.Core.Component.Navigation.Page;
using SeldeTo.Core.Component.Steps;
using prinevio.Sources.Pages.Constants;
using prinevio.Sources.Res;
using Xamarin.Forms;
using prinevio.Sources.Pages.StatusChange.Declaration.Detail;
using prinevio.Sources.Model.StatusChange.Declaration;
using prinevio.Sources.Model.Form.Fields;
using GalaSoft.MvvmLight.Ioc;
namespace prinevio.Sources.Pages.StatusChange.Declaration.Confirmation
{
    public class StatusChangeDeclarationPage : PeMultiPageWithHeader
    {
        private readonly NavigationBar _navBar;
        private readonly StepBarView _progressBar;
        public StatusChangeDeclarationPage(Page firstPage) : base(firstPage)
        {
            // The platform navigation bar is hidden because the custom NavigationBar placed in
            // HeaderView takes its place.
            NavigationPage.SetHasNavigationBar(this, false);
            _navBar = new NavigationBar { Style = StylesConstants.NAVIGATION_BAR };
            _progressBar = new StepBarView { Style = StylesConstants.STEP_BAR };
            UpdateHeader();
            HeaderView = new StackLayout { Spacing = 0 }
            .AddChildren(_navBar, _progressBar);

            CurrentPageChanged += HandleCurrentPageChanged;
        }

        private void NotifyChildAppearing(BindableObject page)
        {
            if (page == null)
            {
                return;
            }

            (page.BindingContext as StatusChangeDeclarationViewModelBase)?.OnChildAppearing();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            NotifyChildAppearing(CurrentPage);
        }

        private void HandleCurrentPageChanged(object sender, EventArgs e)
        {
            NotifyChildAppearing(CurrentPage);

            UpdateHeader();
        }

        private void UpdateHeader()
        {
            // The pattern match both checks the type and binds vm, so pages with other binding
            // contexts are skipped.
            if (CurrentPage != null && CurrentPage.BindingContext is StatusChangeDeclarationViewModelBase vm)
            {
                _navBar.Title = vm.Title;
                _navBar.BackCommand = vm.GoBackCommand;
                _navBar.BackButtonAccessibilityName = AppResources.AccessibilityBack;
                _navBar.BackButtonIsVisible = vm.IsBackButtonVisible;
                _progressBar.NumberOfSteps = vm.NumberOfStep;
                _progressBar.CurrentStep = vm.CurrentStep;
                // The progress bar shows only for multi-step flows: NumberOfStep 3 shows it, while
                // 1 or 0 hides it.
                _progressBar.IsVisible = vm.NumberOfStep > 1;
            }
        }

        public override void RemoveListenersOnDispose()
        {
            // Unsubscribing here pairs with the subscription made in the constructor.
            CurrentPageChanged -= HandleCurrentPageChanged;
            base.RemoveListenersOnDispose();
        }

        public override bool OnAndroidBackButtonPressed()
        {
            if (CurrentPage is PeContentPage peContentPage)
            {
                return peContentPage.SendBackButtonPressed();
            }

            return base.OnAndroidBackButtonPressed();
        }
    }
}
