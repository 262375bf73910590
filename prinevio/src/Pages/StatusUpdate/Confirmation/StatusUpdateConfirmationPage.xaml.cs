/*
 * Shows a status-update confirmation screen, resolving its view model from the dependency
 * container and passing it the confirmation data. Both constructors share init, which hides the
 * navigation bar. The download button width is set at init and again on each size allocation.
 */
using Autofac;
using SeldeTo.Core.Component.Navigation.Page;
using prinevio.Sources.Services.StatusUpdate.Commons.Dto;
using NormeZo.DI;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.StatusUpdate.Confirmation
{
	public partial class StatusUpdateConfirmationPage : PeContentPage
	{
		public StatusUpdateConfirmationPage() : base(DependencyResolver.Current.Resolve<StatusUpdateConfirmationViewModel>())
		{
			// Without an argument, the view model's confirmation stays null.
			init(null);
		}

		public StatusUpdateConfirmationPage(StatusUpdateConfirmationDto statusUpdateConfirmation) : base(DependencyResolver.Current.Resolve<StatusUpdateConfirmationViewModel>())
		{
			init(statusUpdateConfirmation);
		}

		double ScreenWidth { get; set; }

		void init(StatusUpdateConfirmationDto statusUpdateConfirmation)
		{
			InitializeComponent();

			NavigationPage.SetHasNavigationBar(this, false);

			Vm.StatusUpdateConfirmation = statusUpdateConfirmation;
		
			UpdateDownloadButtonSize();
		}


		void UpdateDownloadButtonSize()
		{
			// Until OnSizeAllocated runs, ScreenWidth is 0. Later, a width of 500 caps to 460,
			// which Android then narrows to 430.
			var widthRequest = ScreenWidth > 460 ? 460 : ScreenWidth;

			if (DownloadButton.WidthRequest != widthRequest) {
				Device.OnPlatform (iOS: () => 
				{
					DownloadButton.WidthRequest = widthRequest;
				},
				Android: () => 
				{
					DownloadButton.WidthRequest = widthRequest - 30;
				});
			}
		}

		public StatusUpdateConfirmationViewModel Vm => Vm<StatusUpdateConfirmationViewModel>();

		protected override void OnSizeAllocated(double width, double height)
		{
			base.OnSizeAllocated(width, height);

			ScreenWidth = width;

			UpdateDownloadButtonSize();
		}

		protected override bool OnBackButtonPressed()
		{
			Vm.NavigationService.GoBackToRoot(true);
			// Returning true suppresses the default back pop, so the page navigates only through
			// GoBackToRoot.
			return true;
		}
    }
}
