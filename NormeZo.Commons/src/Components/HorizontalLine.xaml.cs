/*
 * Draws a line one device pixel tall. The static field turns one pixel into layout units: a
 * density of 2 gives 0.5.
 */
using NormeZo.CrossDevice;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NormeZo.Commons.Components
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HorizontalLine : BoxView
    {
        private static double _pixelSize = 1.0 / CrossDeviceService.DisplayInfo.Density;

        public HorizontalLine()
        {
            InitializeComponent();

            HeightRequest = _pixelSize;
        }
    }
}
