/*
 * A full-screen confirmation page, whose view model comes from the dependency container, keeps its
 * download button's width tied to the page width. The constructor sizes the button once, and each
 * layout pass stores the new width and sizes it again.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using NormeZo.DI;
using SeldeTo.Core.Component.Navigation;
using SeldeTo.Core.Component.Navigation.Page;
using prinevio.Sources.Pages.Component;
using prinevio.Sources.Pages.Constants;
using System;

namespace prinevio.Sources.Pages.StatusUpdate.Confirmation.Commons
{
    public partial class StatusUpdateConfirmationCommonsPage : PeContentPage
    {
        private double ScreenWidth { get; set; }

        public StatusUpdateConfirmationCommonsPage() : base((IPePageViewModel)DependencyResolver.Current.Resolve<StatusUpdateConfirmationCommonsViewModel>())
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
            // ScreenWidth is still 0 here, so this first request stays provisional until
            // OnSizeAllocated supplies a real width.
            UpdateDownloadButtonSize();
        }

        private void UpdateDownloadButtonSize()
        {
            double width = ScreenWidth > UIConstants.MAX_WIDTH_TABLET ? UIConstants.MAX_WIDTH_TABLET : ScreenWidth;
            // Reassigning only on change keeps repeated size passes from requesting layout again.
            if (DownloadButton.WidthRequest != width)
            {
                if (Device.RuntimePlatform.Equals(Device.iOS))
                {
                    DownloadButton.WidthRequest = width;
                }
                else
                {
                    // Other platforms get 30 units less, so a width of 400 becomes 370.
                    DownloadButton.WidthRequest = width - 30;
                }
            }
        }

        public StatusUpdateConfirmationCommonsViewModel Vm => Vm<StatusUpdateConfirmationCommonsViewModel>();

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);
            // This is stored first because UpdateDownloadButtonSize reads ScreenWidth.
            ScreenWidth = width;
            UpdateDownloadButtonSize();
        }
    }
}
