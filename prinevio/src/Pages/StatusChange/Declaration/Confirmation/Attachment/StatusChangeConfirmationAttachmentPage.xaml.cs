/*
 * Page that resolves its view model through the dependency resolver, gives it the passed status
 * change, then loads its XAML and hides the navigation bar.
 */
using SeldeTo.Core.Component.Navigation.Page;
using NormeZo.DI;
using SeldeTo.Core.Localization;
using prinevio.Sources.Model.StatusChange.Data;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using prinevio.Sources.Pages.Constants;

namespace prinevio.Sources.Pages.StatusChange.Declaration.Confirmation.Attachment
{
    public partial class StatusChangeConfirmationAttachmentPage : PeContentPage
    {
		public StatusChangeConfirmationAttachmentPage(IStatusChangeData statusChange) : base(DependencyResolver.Current.Resolve<StatusChangeConfirmationAttachmentViewModel>())
		{
            // Assigned before InitializeComponent, so the view model already holds the status
            // change when the XAML loads.
            Vm.StatusChange = statusChange;
			InitializeComponent();
			NavigationPage.SetHasNavigationBar(this, false);
		}

		public StatusChangeConfirmationAttachmentViewModel Vm => Vm<StatusChangeConfirmationAttachmentViewModel>();
    }
}
