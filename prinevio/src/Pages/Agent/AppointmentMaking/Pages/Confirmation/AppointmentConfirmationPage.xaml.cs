/*
 * Builds the appointment confirmation page around a view model taken from the dependency resolver,
 * starting it before the XAML layout is built and hiding the navigation bar. Page appearance and
 * disappearance are passed on to the loading view, and the view model gets the first chance at the
 * Android back button.
 */
using NormeZo.DI;
using NormeZo.UIComponents.DesignSystem;
using Xamarin.Forms;
using SeldeTo.Core.Component.Navigation.Page;
using prinevio.Sources.Pages.Constants;

namespace prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.Confirmation
{
    public partial class AppointmentConfirmationPage : PeContentPage
    {
        private IAppointmentConfirmationViewModel Vm => base.Vm<IAppointmentConfirmationViewModel>();

        public AppointmentConfirmationPage() : base(DependencyResolver.Current.Resolve<IAppointmentConfirmationViewModel>())
        {
            // The view model is initialized before InitializeComponent, so its state is set up
            // before the layout is created.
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
            // Short-circuits: when the view model returns true, the base handler never runs;
            // otherwise the base decides.
            return Vm.OnAndroidBackButtonPressed() || base.OnAndroidBackButtonPressed();
        }
    }
}
