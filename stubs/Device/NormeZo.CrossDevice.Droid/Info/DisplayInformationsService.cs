// Stand-in phone class for the Android DisplayInformationsService that NormeZo.CrossDevice.Droid's CrossDeviceService
// creates (not in the repo): the same class, name and namespace. The stand-in phone's screen is the
// one Xamarin.Forms' Device.Info describes (set by the phone), with a 24 unit status bar.
using Xamarin.Forms;

namespace NormeZo.CrossDevice.Info
{
    public class DisplayInformationsService : IDisplayInformationsService
    {
        const float STATUS_BAR_HEIGHT = 24;

        public float Density => (float)Device.Info.ScalingFactor;

        public float PixelSize => 1 / Density;

        public float Width => (float)Device.Info.ScaledScreenSize.Width;

        public float Height => (float)Device.Info.ScaledScreenSize.Height;

        public float StatusBarHeight => STATUS_BAR_HEIGHT;

        public int WidthPixels => (int)Device.Info.PixelScreenSize.Width;

        public int HeightPixels => (int)Device.Info.PixelScreenSize.Height;

        public int StatusBarHeightPixels => (int)(STATUS_BAR_HEIGHT * Density);

        public int GLMaxTextureSize => 4096;
    }
}
