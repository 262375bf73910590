/*
 * Shows a Xamarin.Forms page whose view model comes from the dependency resolver and is
 * initialised on construction. It hides the navigation bar and shrinks or hides the illustration
 * on short displays.
 */
using SeldeTo.Core.Component.Navigation.Page;
using SeldeTo.Core.Localization;
using prinevio.Sources.Pages.Component;
using prinevio.Sources.Pages.Constants;
using NormeZo.CrossDevice;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.Upload.Preview
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UploadPreviewPage : PeContentPage
    {
        public const double ILLUSTRATION_WIDTH = 195;
        public const double ILLUSTRATION_HEIGHT = 195;

        public UploadPreviewPage() : base(NormeZo.DI.DependencyResolver.Current.Resolve<UploadPreviewViewModel>())
        {
            InitializeComponent();
            Vm.Init();
            NavigationPage.SetHasNavigationBar(this, false);

            // Must run after InitializeComponent, which creates the Illustration element that this
            // method resizes.
            ResizeLogo();
        }

        private UploadPreviewViewModel Vm => Vm<UploadPreviewViewModel>();

        private void ResizeLogo()
        {
            const float mediumScreenHeight = 667;
            var heightDifference = mediumScreenHeight - CrossDeviceService.DisplayInfo.Height;
            // Only displays shorter than 667 change the illustration; taller ones keep the XAML
            // sizes.
            if (heightDifference > 0)
            {
                // For example, a height of 600 gives a difference of 67 and a 128×128
                // illustration, while 500 gives 28, which hides it.
                var leftoverIllustrationToReduce = ILLUSTRATION_HEIGHT - heightDifference;

                if (leftoverIllustrationToReduce > 30)
                {
                    const double factor = 1;

                    Illustration.IsVisible = true;
                    // With a factor of 1 the width equals the height, so the illustration stays
                    // square.
                    Illustration.WidthRequest = factor * leftoverIllustrationToReduce;
                    Illustration.HeightRequest = leftoverIllustrationToReduce;
                }
                else
                {
                    Illustration.IsVisible = false;
                    Illustration.WidthRequest = 0;
                    Illustration.HeightRequest = 0;
                }
            }
        }
    }
}
