/*
 * Code-behind for a tab page that shows sent uploads as a timeline list. It resolves its view
 * model from the dependency resolver and initializes it before building the XAML. Timeline cell
 * selections are forwarded to the view model's item-selected command. Page appear and disappear
 * events are passed on to the loading view. iOS status-bar scroll-to-top is on only while this tab
 * is showing.
 */
using prinevio.Sources.Pages.Component.Loading;
using prinevio.Sources.Pages.Component.Timeline;
using prinevio.Sources.Pages.Component.Timeline.Data;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using NormeZo.DI;
using SeldeTo.Core.Component.Navigation.Page.TabPages;

namespace prinevio.Sources.Pages.Upload.List.Sent
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UploadSentListPage : PeContentTabbedPage
    {
        public UploadSentListPage() : base(DependencyResolver.Current.Resolve<UploadSentListViewModel>())
        {
            // The view model is initialized before InitializeComponent, so it is set up before the
            // XAML views are created.
            Vm.Init();

            InitializeComponent();

            NavigationPage.SetHasNavigationBar(this, false);
            // This starts off; OnTabAppearing turns it on and OnTabDisappearing turns it off
            // again.
            DocumentsListView.IosEnableStatusBarScrollToTop = false;

            (DocumentsListView.CellViews as TimelineCellViews).Selected = HandleOnSelected;
        }

        public UploadSentListViewModel Vm => Vm<UploadSentListViewModel>();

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

        protected override void OnTabAppearing(Type previousTabType = null)
        {
            base.OnTabAppearing(previousTabType);

            Vm.OnTabAppearing();

            DocumentsListView.IosEnableStatusBarScrollToTop = true;
        }

        protected override void OnTabDisappearing(Type nextTabType = null)
        {
            base.OnTabDisappearing(nextTabType);

            DocumentsListView.IosEnableStatusBarScrollToTop = false;
        }

        private void HandleOnSelected(TimelineCellViewData item)
        {
            // The selected cell's data is passed as the command parameter.
            Vm.ItemSelectedCommand.Execute(item);
        }
    }
}
