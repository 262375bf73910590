/*
 * Hosts the appointment type choice screen: it resolves its view model, initialises it before
 * building the XAML, hides the navigation bar, and passes appearing and disappearing events on to
 * the loading view.
 */
using SeldeTo.Core.Component.Navigation.Page;
using NormeZo.DI;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.AppointmentTypeChoice
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AppointmentTypeChoicePage : PeContentPage
    {
        IAppointmentTypeChoiceViewModel Vm => Vm<IAppointmentTypeChoiceViewModel>();

        public AppointmentTypeChoicePage() : base(DependencyResolver.Current.Resolve<IAppointmentTypeChoiceViewModel>())
        {
            // Init runs before InitializeComponent, so the view model is prepared before the XAML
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
    }
}
