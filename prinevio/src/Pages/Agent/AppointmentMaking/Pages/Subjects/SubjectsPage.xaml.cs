/*
 * Builds a subjects page whose view model is resolved from the dependency container and
 * initialized before the XAML is loaded. The page hides its navigation bar, passes appearing and
 * disappearing events on to LoadingView, and lets the view model handle the Android back button
 * first.
 */
using NormeZo.DI;
using SeldeTo.Core.Component.Navigation.Page;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.Subjects
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SubjectsPage : SeldeTo.Core.Component.Navigation.Page.PeContentPage
    {
        private ISubjectsViewModel Vm => Vm<ISubjectsViewModel>();

        public SubjectsPage() : base(NormeZo.DI.DependencyResolver.Current.Resolve<ISubjectsViewModel>())
        {
            // Init runs before InitializeComponent, so the view model is set up before the XAML
            // elements are created.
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

        public override bool OnAndroidBackButtonPressed()
        {
            // Because of the short-circuit, the base handler runs only when the view model returns
            // false.
            return Vm.OnAndroidBackButtonPressed() || base.OnAndroidBackButtonPressed();
        }
    }
}
