/*
 * Shows a page backed by a view model resolved from the dependency container, with the navigation
 * bar hidden.
 */
using SeldeTo.Core.Component.Navigation.Page;
using NormeZo.DI;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.EnrichedActualization.LegalInformations
{
    public partial class DacLegalInformationsPage : PeContentPage
    {
        private DacLegalInformationsViewModel Vm => Vm<DacLegalInformationsViewModel>();

        public DacLegalInformationsPage()
        : base(DependencyResolver.Current.Resolve<DacLegalInformationsViewModel>())
        {
            // Init runs before InitializeComponent, so the view model is prepared before the XAML
            // elements are built.
            Vm.Init();
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
        }
    }
}
