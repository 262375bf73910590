/*
 * Builds the debts page on a view model taken from the dependency container, hides the navigation
 * bar, clears list selection after each tap and drops the list's header and footer when the page
 * disappears.
 */
using prinevio.Sources.Pages.Constants;
using SeldeTo.Core.Component.Navigation.Page;
using SeldeTo.Core.Localization;
using NormeZo.Commons.Components.ZaltevanListView;
using NormeZo.DI;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.Compensation.Debts
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CompensationDebtsPage : PeContentPage
    {
        public CompensationDebtsPage() : base(DependencyResolver.Current.Resolve<CompensationDebtsViewModel>())
        {
            InitializeComponent();

            NavigationPage.SetHasNavigationBar(this, false);

            // Clearing the selection after every tap leaves no row shown as selected.
            DebtsListView.ItemTapped += (sender, e) => { DebtsListView.SelectedItem = null; };
        }

        public CompensationDebtsViewModel Vm => Vm<CompensationDebtsViewModel>();

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            // After the base call, the list no longer references its header or footer once the
            // page is off screen.
            DebtsListView.Header = null;
            DebtsListView.Footer = null;
        }
    }
}
