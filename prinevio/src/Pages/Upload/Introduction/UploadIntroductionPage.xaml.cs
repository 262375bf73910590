/*
 * Shows an upload introduction screen backed by a view model from the dependency resolver, which
 * is initialized before the XAML loads and refreshed once it has loaded, with the navigation bar
 * hidden.
 */
using prinevio.Sources.Pages.Constants;
using SeldeTo.Core.Component.Navigation.Page;
using NormeZo.DI;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Upload.Introduction
{
    public partial class UploadIntroductionPage : PeContentPage
    {
        public UploadIntroductionPage() : base(DependencyResolver.Current.Resolve<UploadIntroductionViewModel>())
        {
            Vm.Init();
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
            Vm.UpdateScreen();
        }

        public UploadIntroductionViewModel Vm => Vm<UploadIntroductionViewModel>();

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Passes the page's appearing and disappearing events on to the loading view.
            LoadingView.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            LoadingView.OnDisappearing();
        }
    }
}
