using prinevio.Sources.Pages.Home.MenuItems.Components;
using prinevio.Sources.Pages.Home.MenuItems.LabelConverter;

namespace prinevio.Sources.Pages.Home.MenuItems.Mail
{
    /// <summary>
    /// Phone letters tile, using the small item label converter.
    /// </summary>
    public class HomeMailMenuItemPhoneView : HomeMailMenuItemViewBase<HomeMailMenuItemViewModel, HomeMenuSmallItem>
    {
        protected override IHomeMenuItemLabelConverter LabelConverter => new HomeMenuSmallItemLabelConverter(ConstantsConfig);
    }
}
