/*
 * Registers each footer layout with SnackbarOffsetHelper as soon as it is constructed.
 */
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Component
{
    public class FooterStackLayout : StackLayout
    {
        public FooterStackLayout()
        {
            Services.Snackbars.SnackbarOffsetHelper.RegisterFooter(this);
        }
    }
}
