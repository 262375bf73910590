using NormeZo.Commons.Components;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.Home.MenuItems.MyOffers
{
    public partial class MyOffersLargeMenuItem : ZaltevanStackLayout
    {
        public MyOffersLargeMenuItem()
        {
            InitializeComponent();
            // Inset the content by the one-pixel border width so the filled child doesn't cover
            // the border.
            Padding = new Thickness(Pages.Constants.UIConstants.OnePixel);
        }
    }
}
