using prinevio.Sources.Pages.Home.MenuItems.Components;
using prinevio.Sources.Pages.Home.MenuItems.LabelConverter;

namespace prinevio.Sources.Pages.Home.MenuItems.StatusChange
{
    /// <summary>
    /// Phone change-of-situation tile, using the small item label converter.
    /// </summary>
    public class HomeStatusChangeMenuItemPhoneView : HomeStatusChangeMenuItemViewBase<HomeStatusChangeMenuItemViewModel, HomeMenuSmallItem>
    {
        protected override IHomeMenuItemLabelConverter LabelConverter => new HomeMenuSmallItemLabelConverter(ConstantsConfig);
    }
}
