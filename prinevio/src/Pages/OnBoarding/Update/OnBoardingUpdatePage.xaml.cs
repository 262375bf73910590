/*
 * Shows a full-screen page with a view model from the dependency resolver, sets the white status
 * bar style each time it appears, and tightens content spacing on small screens when resized;
 * Dispose unhooks the resize handler.
 */
using System;
using SeldeTo.Core.Component.Navigation.Page;
using NormeZo.DI;
using prinevio.Sources.Pages.Constants;
using Xamarin.Forms;
using NormeZo.CrossDevice;

namespace prinevio.Sources.Pages.OnBoarding.Update
{
    public partial class OnBoardingUpdatePage : PeContentPage, IDisposable
    {
        private bool _disposed;

        public OnBoardingUpdatePage()
            : base(DependencyResolver.Current.Resolve<IOnBoardingUpdateViewModel>())
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
            // Stays subscribed until Dispose removes it.
            SizeChanged += OnSizeChanged;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            CrossDeviceService.StatusBar.SetStatusBarStyle(UIConstants.StatusBarWhite.StatusBarStyle);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // This guard makes repeated Dispose calls no-ops.
            if (!_disposed)
            {
                if (disposing)
                {
                    SizeChanged -= OnSizeChanged;
                }
                _disposed = true;
            }
        }

        private void OnSizeChanged(object sender, EventArgs e)
        {
            // Either dimension alone is enough: a wide page still qualifies when its height is at
            // or under the tablet limit.
            if (Width <= UIConstants.SMALL_SCREEN_WIDTH || Height <= UIConstants.TABLET_SMALL_SCREEN_HEIGHT)
            {
                ContentContainer.Spacing = 16;
            }
        }
    }
}
