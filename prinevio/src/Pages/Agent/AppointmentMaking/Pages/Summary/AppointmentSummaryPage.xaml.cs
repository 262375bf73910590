/*
 * Builds a page from a view model resolved from the dependency container, initializing that view
 * model before loading the XAML and hiding the navigation bar.
 */
using SeldeTo.Core.Component;
using SeldeTo.Core.Component.Navigation.Page;
using NormeZo.DI;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.Summary
{
    public partial class AppointmentSummaryPage : PeContentPage
    {
        IAppointmentSummaryViewModel Vm
        {
            get { return Vm<IAppointmentSummaryViewModel>(); }
        }

        public AppointmentSummaryPage() : base( DependencyResolver.Current.Resolve<IAppointmentSummaryViewModel>())
        {
            // Init runs before InitializeComponent, so the view model is set up before the
            // XAML-defined elements are created.
            Vm.Init();
            InitializeComponent();
            NavigationPage.SetHasNavigationBar( this, false);
        }
    }
}
