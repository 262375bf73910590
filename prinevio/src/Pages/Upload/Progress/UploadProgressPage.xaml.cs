/*
 * Upload progress screen code-behind: resolves its view model from the container, hands it to the
 * base page, hides the navigation bar, then initializes it.
 */
using SeldeTo.Core.Component.Navigation.Page;
using NormeZo.DI;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Upload.Progress
{
    public partial class UploadProgressPage : PeContentPage
    {
        public UploadProgressPage() : base(DependencyResolver.Current.Resolve<UploadProgressViewModel>())
        {
            InitializeComponent();

            NavigationPage.SetHasNavigationBar(this, false);

            Vm.Init();
        }

        private UploadProgressViewModel Vm => Vm<UploadProgressViewModel>();
    }
}
