/*
 * Hosts a view model resolved from the dependency resolver, hides the navigation bar and refreshes
 * the screen at construction; the Android back button closes any open action views before falling
 * back to default handling.
 */
using prinevio.Sources.Pages.Constants;
using SeldeTo.Core.Component.Navigation.Page;
using NormeZo.DI;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.Upload.Confirmation
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UploadConfirmationPage : PeContentPage
    {
        public UploadConfirmationPage() : base(DependencyResolver.Current.Resolve<UploadConfirmationViewModel>())
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);

            Vm.UpdateScreen();
        }

        public UploadConfirmationViewModel Vm => base.Vm<UploadConfirmationViewModel>();

        public override bool OnAndroidBackButtonPressed()
        {
            if (Vm.HasActionViews)
            {
                Vm.ActionViewCloseCommand.Execute(null);
                // Returning true here skips the base handling, so the press only closes the action
                // views.
                return true;
            }
            return base.OnAndroidBackButtonPressed();
        }
    }
}
