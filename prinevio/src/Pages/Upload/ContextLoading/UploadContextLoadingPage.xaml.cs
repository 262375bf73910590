/*
 * Code-behind for the context-loading page. It takes its view model from the dependency resolver
 * and passes appearing and disappearing on to the embedded loading view, after the base page has
 * handled them.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SeldeTo.Core.Component.Navigation.Page;
using NormeZo.DI;
using prinevio.Sources.Pages.Constants;
using prinevio.Sources.Model.Session;
using NormeZo.CrossDevice;
using prinevio.Sources.Res;

namespace prinevio.Sources.Pages.Upload.ContextLoading
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UploadContextLoadingPage : PeContentPage
    {

        public UploadContextLoadingPage() : base(DependencyResolver.Current.Resolve<UploadContextLoadingViewModel>())
        {
            // Init runs before InitializeComponent, so LoadingContext is already built when the
            // XAML is loaded.
            Vm.Init();
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
        }

        public UploadContextLoadingViewModel Vm => Vm<UploadContextLoadingViewModel>();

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
    }
}
