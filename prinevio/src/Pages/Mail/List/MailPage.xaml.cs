/*
 * Shows either an empty-state view or the mail list according to the view model's page state, and
 * moves accessibility focus to whichever one is shown. The constructor subscribes to property
 * changes, initialises the view model, builds the XAML views and then applies the current state
 * once. Next-page requests from the list are passed to the view model, and dispose undoes both
 * subscriptions.
 */
using System;
using System.ComponentModel;
using prinevio.Sources.Pages.Mail.List.Components;
using SeldeTo.Core.Component;
using SeldeTo.Core.Component.Navigation.Page;
using NormeZo.CrossDevice;
using NormeZo.DI;
using NormeZo.UIComponents.Utils.Accessibility;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static prinevio.Sources.Pages.Constants.StylesConstantsV2;
using static prinevio.Sources.Pages.Constants.UIConstants;
using prinevio.Sources.Pages.Component.Loading;

namespace prinevio.Sources.Pages.Mail.List
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MailPage : PeContentPage
    {
        public MailPage() : base(DependencyResolver.Current.Resolve<IMailPageViewModel>())
        {
            Vm.PropertyChanged += HandlePageState;
            Vm.Init();
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
            // The views exist only after InitializeComponent, so the state is applied here as well
            // as in the change handler.
            UpdatePageStateViewsVisibility(Vm.PageState);

            MailListView.LoadNextPageRequested += HandleNextPageLoading;

        }

        /// <summary>
        /// Undoes both constructor subscriptions and disposes the list view.
        /// </summary>
        public override void RemoveListenersOnDispose()
        {
            base.RemoveListenersOnDispose();
            MailListView.LoadNextPageRequested -= HandleNextPageLoading;
            Vm.PropertyChanged -= HandlePageState;
            MailListView.Dispose();
        }

        IMailPageViewModel Vm => Vm<IMailPageViewModel>();

        protected override void OnAppearing()
        {
            base.OnAppearing();
            LoadingView.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            LoadingView.OnDisappearing();
        }

        private void HandlePageState(object _, PropertyChangedEventArgs args)
        {
            if (args.PropertyName == nameof(Vm.PageState))
            {
                // The state is read now, so the UI-thread update applies the value seen when the
                // event fired.
                var pageState = Vm.PageState;
                MainThread.Invoke(() => UpdatePageStateViewsVisibility(pageState));
            }
        }

        private void UpdatePageStateViewsVisibility(MailPageState pageState)
        {
            // Any state other than Empty or MailList hides both views.
            EmptyMailView.IsVisible = pageState == MailPageState.Empty;
            MailListView.IsVisible = pageState == MailPageState.MailList;

            // When neither view is visible, focus still goes to MailListView.
            var viewNeedingFocus = EmptyMailView.IsVisible ? EmptyMailView : (View)MailListView;
            AccessibilityUtils.FocusOnElement(viewNeedingFocus);
        }

        private void HandleNextPageLoading(object sender, EventArgs e)
        {
            Vm.LoadNextPage();
        }
    }
}
