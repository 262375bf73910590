/*
 * A box view styled as a separator that stretches across its parent's full available width.
 */
using prinevio.Sources.Pages.Constants;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Component
{
    public class Separator : BoxView
    {
        public Separator()
        {
            Style = StylesConstants.SEPARATOR;
            HorizontalOptions = LayoutOptions.FillAndExpand;
        }
    }
}
