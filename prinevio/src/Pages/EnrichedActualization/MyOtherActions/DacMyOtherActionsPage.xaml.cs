/*
 * Page that hides the standard navigation bar and shows its own subtitle bar instead, taking a
 * view model resolved from the dependency resolver and initialized while the page is built.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using NormeZo.DI;
using prinevio.Sources.Pages.Constants;
using prinevio.Sources.Pages.EnrichedActualization.MyOtherActions.Components;

namespace prinevio.Sources.Pages.EnrichedActualization.MyOtherActions
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DacMyOtherActionsPage : IPageWithNavigationBarWithSubtitle
    {
        public DacMyOtherActionsPage() : base(DependencyResolver.Current.Resolve<IDacMyOtherActionsViewModel>())
        {
            // Init runs before InitializeComponent, so the view model is set up before the XAML
            // controls exist.
            Vm.Init();

            InitializeComponent();

            NavigationPage.SetHasNavigationBar(this, false);
        }

        public IDacMyOtherActionsViewModel Vm => Vm<IDacMyOtherActionsViewModel>();

        public Component.NavigationBarWithSubtitle GetNavigationBar()
        {
            // MyNavigationBar is the control defined in XAML.
            return MyNavigationBar;
        }
    }
}
