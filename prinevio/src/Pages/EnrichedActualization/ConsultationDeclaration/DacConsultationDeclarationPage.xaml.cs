/*
 * Creates the consultation declaration screen with a view model resolved from the dependency
 * container, and initializes that view model before the XAML layout loads.
 */
using prinevio.Sources.Pages.Constants;
using SeldeTo.Core.Component.Navigation.Page;
using SeldeTo.Core.Localization;
using NormeZo.DI;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.EnrichedActualization.ConsultationDeclaration
{
    public partial class DacConsultationDeclarationPage : PeContentPage
    {

        public DacConsultationDeclarationPage() : base(DependencyResolver.Current.Resolve<DacConsultationDeclarationViewModel>())
        {
            Vm.Init();
            InitializeComponent();
            // Hides the bar that is shown when this page is pushed inside a NavigationPage.
            NavigationPage.SetHasNavigationBar(this, false);
        }

        private DacConsultationDeclarationViewModel Vm => Vm<DacConsultationDeclarationViewModel>();
    }
}
