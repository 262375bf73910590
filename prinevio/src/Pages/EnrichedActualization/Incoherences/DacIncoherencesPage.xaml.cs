/*
 * Page code that takes its view model from the dependency resolver, loads its compiled XAML, hides
 * the navigation bar and then calls the view model's Init.
 */
using SeldeTo.Core.Component;
using NormeZo.DI;
using prinevio.Sources.Pages.Constants;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.EnrichedActualization.Incoherences
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DacIncoherencesPage
    {
        public DacIncoherencesPage() : base(DependencyResolver.Current.Resolve<DacIncoherencesViewModel>())
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
            // Init runs only after InitializeComponent, once the XAML has loaded.
            Vm.Init();
        }

        public DacIncoherencesViewModel Vm => Vm<DacIncoherencesViewModel>();
    }
}
