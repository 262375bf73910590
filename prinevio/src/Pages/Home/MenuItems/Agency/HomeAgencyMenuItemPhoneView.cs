/*
 * Phone variant of the agency menu item. It uses the small item widget, and each read of
 * LabelConverter builds a new small-item converter from ConstantsConfig.
 */
using prinevio.Sources.Pages.Home.MenuItems.Components;
using prinevio.Sources.Pages.Home.MenuItems.LabelConverter;

namespace prinevio.Sources.Pages.Home.MenuItems.Agency
{
    public class HomeAgencyMenuItemPhoneView : HomeAgencyMenuItemViewBase<HomeAgencyMenuItemViewModel, HomeMenuSmallItem>
    {
        protected override IHomeMenuItemLabelConverter LabelConverter => new HomeMenuSmallItemLabelConverter(ConstantsConfig);
    }
}
