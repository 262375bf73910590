/*
 * Displays one appointment's details: the constructor resolves the view model from the dependency
 * container and passes it the appointment, and the page forwards its appearing and disappearing
 * events to its loading view.
 */
using prinevio.Sources.Model.AppointmentMaking.Data;
using prinevio.Sources.Pages.Constants;
using NormeZo.DI;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.AppointmentDetails
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AppointmentDetailsPage
    {
        IAppointmentDetailsViewModel Vm => Vm<IAppointmentDetailsViewModel>();

        public AppointmentDetailsPage(Appointment appointment) : base(DependencyResolver.Current.Resolve<IAppointmentDetailsViewModel>())
        {
            // Init runs before InitializeComponent, so the view model already holds the
            // appointment when the XAML is loaded.
            Vm.Init(appointment);
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Each lifecycle event is passed to LoadingView after the base handler runs.
            LoadingView.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            LoadingView.OnDisappearing();
        }
    }
}
