/*
 * Code-behind for a XAML page that passes a view model from the dependency resolver to its base
 * page, builds its compiled XAML, and hides the navigation bar.
 */
using SeldeTo.Core.Component.Navigation.Page;
using NormeZo.DI;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.StatusUpdate.Attachment
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StatusUpdateAttachmentPage : PeContentPage
    {
        public StatusUpdateAttachmentPage() : base(DependencyResolver.Current.Resolve<StatusUpdateAttachmentViewModel>())
        {
            InitializeComponent();

            // This attached property matters only when the page is shown inside a NavigationPage.
            NavigationPage.SetHasNavigationBar(this, false);
        }

        public StatusUpdateAttachmentViewModel Vm => Vm<StatusUpdateAttachmentViewModel>();
    }
}
