/*
 * Shows one upload summary: the constructor resolves the view model, gives it the summary, builds
 * the XAML, hides the navigation bar and styles the document button by CanResend.
 */
using SeldeTo.Core.Component.Navigation.Page;
using SeldeTo.Core.Localization;
using prinevio.Sources.Model.Upload.Data;
using prinevio.Sources.Pages.Constants;
using prinevio.Sources.Pages.Upload.Detail.Components;
using prinevio.Sources.Pages.Upload.Components;
using NormeZo.DI;
using NormeZo.UIComponents.Views.Layouts;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Upload.Detail
{
    public partial class UploadDetailPage : PeContentPage
    {

        public UploadDetailViewModel Vm => Vm<UploadDetailViewModel>();

        public UploadDetailPage(UploadSummary data) : base(DependencyResolver.Current.Resolve<UploadDetailViewModel>())
        {
            Vm.Data = data;

            InitializeComponent();

            NavigationPage.SetHasNavigationBar(this, false);
            // Must follow InitializeComponent, which assigns ShowDocumentButton; white style when
            // CanResend is true, green otherwise.
            ShowDocumentButton.Style = Vm.CanResend ? StylesConstants.WHITE_BUTTON : StylesConstants.GREEN_BUTTON;
        }
    }
}
