/*
 * Builds the page around a view model taken from the dependency resolver, prepares that view model
 * before and after the XAML loads, hides the navigation bar, and passes appearing and disappearing
 * on to the loading view.
 */
using SeldeTo.Core.Component.Navigation.Page;
using NormeZo.DI;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.Upload.DocumentTypeSelection.AllocationRequest
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UploadAllocationRequestDocTypePage : PeContentPage
    {
        public UploadAllocationRequestDocTypePage() :
             base(DependencyResolver.Current.Resolve<UploadAllocationRequestDocTypeViewModel>())
        {
            // Init runs before InitializeComponent, and UpdateScreen runs only after it, once the
            // XAML controls exist.
            Vm.Init();
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
            Vm.UpdateScreen();
        }

        public UploadAllocationRequestDocTypeViewModel Vm => Vm<UploadAllocationRequestDocTypeViewModel>();

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // The loading view is told each time the page appears or disappears.
            LoadingView.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            LoadingView.OnDisappearing();
        }
    }
}
