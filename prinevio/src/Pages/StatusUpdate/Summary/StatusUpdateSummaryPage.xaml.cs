/*
 * Shows a summary page that gets its view model from the dependency resolver, hides the navigation
 * bar, and fills the summary content with that view model's session and current declaration.
 */
using prinevio.Sources.Pages.Constants;
using NormeZo.DI;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.StatusUpdate.Summary
{
    public partial class StatusUpdateSummaryPage
    {
        public StatusUpdateSummaryPage() : base(DependencyResolver.Current.Resolve<StatusUpdateSummaryViewModel>())
        {
            InitializeComponent();

            NavigationPage.SetHasNavigationBar(this, false);

            // SummaryContent is created by InitializeComponent, so this call must come after it.
            SummaryContent.Init(Vm.Session, Vm.CurrentDeclaration, false);
        }

        public StatusUpdateSummaryViewModel Vm => Vm<StatusUpdateSummaryViewModel>();
    }
}
