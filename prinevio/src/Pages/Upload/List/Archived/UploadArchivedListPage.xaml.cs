/*
 * Shows archived uploads as a timeline list inside a tabbed container, resolving its view model
 * from the dependency container. Page lifecycle events go to the loading view, and tab events to
 * the view model. The list's iOS status-bar scroll-to-top is on only while this tab is shown.
 * Tapping a cell passes its data to the view model's selection command.
 */
using System;
using prinevio.Sources.Pages.Component.Timeline;
using prinevio.Sources.Pages.Component.Timeline.Data;
using prinevio.Sources.Pages.Constants;
using SeldeTo.Core.Component.Navigation.Page.TabPages;
using SeldeTo.Core.Localization;
using NormeZo.DI;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.Upload.List.Archived
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UploadArchivedListPage : PeContentTabbedPage
    {
        public UploadArchivedListPage() : base((UploadArchivedListViewModel)
            DependencyResolver.Current.Resolve<UploadArchivedListViewModel>())
        {
            Vm.Init();
            
            InitializeComponent();
            
            NavigationPage.SetHasNavigationBar(this, false);
            
            // Stays off until OnTabAppearing turns it on, and OnTabDisappearing turns it off
            // again.
            DocumentsListView.IosEnableStatusBarScrollToTop = false;
            
            ((TimelineCellViews)DocumentsListView.CellViews).Selected = HandleOnSelected;
        }

        public UploadArchivedListViewModel Vm => base.Vm<UploadArchivedListViewModel>();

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

        /// <summary>
        /// Set as the Selected callback in the constructor; the tapped cell's data goes unchanged
        /// to the command.
        /// </summary>
        private void HandleOnSelected(TimelineCellViewData item)
        {
            Vm.ItemSelectedCommand.Execute(item);
        }
    }
}
