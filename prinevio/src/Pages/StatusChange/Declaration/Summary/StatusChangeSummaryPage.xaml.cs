/*
 * Shows a status change summary on a Xamarin.Forms page: the constructor resolves the view model,
 * gives it the status change data, builds the XAML layout and hides the navigation bar.
 */
using SeldeTo.Core.Component.Navigation;
using SeldeTo.Core.Component.Navigation.Page;
using prinevio.Sources.Model.StatusChange.Data;
using NormeZo.DI;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.StatusChange.Declaration.Summary
{
    public partial class StatusChangeSummaryPage : PeContentPage
    {
        public StatusChangeSummaryPage(IStatusChangeData statusChange) : base(DependencyResolver.Current.Resolve<StatusChangeSummaryViewModel>())
        {
            // The data is set on the view model before InitializeComponent builds the layout.
            Vm.StatusChange = statusChange;
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this,false);
        }
        
        public StatusChangeSummaryViewModel Vm => Vm<StatusChangeSummaryViewModel>();
    }
}
