/*
 * Shows a status-change confirmation screen: the view model is resolved from the dependency
 * container, given the status change, then the XAML is built and the navigation bar hidden.
 */
using SeldeTo.Core.Component.Navigation.Page;
using prinevio.Sources.Model.StatusChange.Data;
using NormeZo.DI;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.StatusChange.Declaration.Confirmation.Commons
{
    public partial class StatusChangeConfirmationCommonsPage : PeContentPage
    {
        public StatusChangeConfirmationCommonsPage(IStatusChangeData statusChange) : base(DependencyResolver.Current.Resolve<StatusChangeConfirmationCommonsViewModel>())
        {
            // Assigned before InitializeComponent, so the view model already holds the status
            // change when the layout is created.
            Vm.StatusChange = statusChange;

            InitializeComponent();

            NavigationPage.SetHasNavigationBar(this, false);
        }

        public StatusChangeConfirmationCommonsViewModel Vm => Vm<StatusChangeConfirmationCommonsViewModel>();
    }
}
