/*
 * Builds the issue-reporting page around a view model taken from the dependency resolver, hiding
 * the platform navigation bar and giving the page's own bar the modal style when the view model
 * reports a modal page.
 */
using prinevio.Sources.Pages.Constants;
using NormeZo.DI;
using SeldeTo.Core.Localization;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Informations.ReportAnIssue
{
    public partial class ReportAnIssuePage : SeldeTo.Core.Component.Navigation.Page.PeContentPage
    {
        public ReportAnIssuePage() : base(DependencyResolver.Current.Resolve<ReportAnIssueViewModel>())
        {
            // Init runs before InitializeComponent, so the view model is prepared before the XAML
            // elements exist.
            Vm.Init();
            InitializeComponent();

            NavigationPage.SetHasNavigationBar(this, false);
            if (Vm.IsPageModal)
            {
                navigationBar.Style = StylesConstants.NAVIGATION_BAR_MODAL;
            }
            navigationBar.TitleMaxLines = 1;
            navigationBar.TitleLineBreakMode = LineBreakMode.TailTruncation;
        }

        private ReportAnIssueViewModel Vm => Vm<ReportAnIssueViewModel>();

    }
}
