/*
 * Shows a confirmation page for a status change. It resolves its view model from the dependency
 * container, gives it the status change, hides the navigation bar and sends the back button to the
 * view model's finish command.
 */
using NormeZo.DI;
using prinevio.Sources.Model.StatusChange.Data;
using SeldeTo.Core.Component.Navigation.Page;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.StatusChange.Declaration.Confirmation
{
    public partial class StatusChangeConfirmationPage : PeContentPage
    {
        public StatusChangeConfirmationPage(IStatusChangeData statusChange) : base(DependencyResolver.Current.Resolve<StatusChangeConfirmationViewModel>())
        {
            Vm.StatusChange = statusChange;
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this,false);
        }

        protected override bool OnBackButtonPressed()
        {
            if (Vm.FinishCommand.CanExecute(null)) Vm.FinishCommand.Execute(null);
            // Returning true stops the default back navigation, so the page only closes through
            // the finish command.
            return true;
        }

        public StatusChangeConfirmationViewModel Vm => Vm<StatusChangeConfirmationViewModel>();
    }
}
