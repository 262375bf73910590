/*
 * Page backed by a view model resolved through the dependency resolver; it hides the navigation
 * bar and forwards appearing and disappearing to LoadingView.
 */
using prinevio.Sources.Pages.Component.Loading;
using SeldeTo.Core.Component.Navigation.Page;
using NormeZo.DI;
using Xamarin.Forms.Xaml;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.CheckUserContactInfo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CheckUserContactInfoPage : PeContentPage
    {
        /// <summary>
        /// Reads the view model passed to the base constructor back as its interface type.
        /// </summary>
        private ICheckUserContactInfoViewModel Vm => Vm<ICheckUserContactInfoViewModel>();

        public CheckUserContactInfoPage() : base(DependencyResolver.Current.Resolve<ICheckUserContactInfoViewModel>())
        {
            // Init runs before InitializeComponent, so the view model is set up before the XAML is
            // loaded.
            Vm.Init();
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
        }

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
