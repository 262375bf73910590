/*
 * Shows the upload home menu item on the small phone item control. It uses a label converter for
 * small items, and each read of the property builds a new converter from the constants config.
 */
using prinevio.Sources.Pages.Home.MenuItems.Components;
using prinevio.Sources.Pages.Home.MenuItems.LabelConverter;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.Home.MenuItems.Upload
{
    public class HomeUploadMenuItemPhoneView : HomeUploadMenuItemViewBase<HomeUploadMenuItemViewModel, HomeMenuSmallItem>
    {
        protected override IHomeMenuItemLabelConverter LabelConverter => new HomeMenuSmallItemLabelConverter(ConstantsConfig);
    }
}
