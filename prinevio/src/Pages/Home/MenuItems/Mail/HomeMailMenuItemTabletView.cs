using prinevio.Sources.Pages.Home.MenuItems.Components;
using prinevio.Sources.Pages.Home.MenuItems.Components.ViewDelegates;
using prinevio.Sources.Pages.Home.MenuItems.Configs;
using prinevio.Sources.Pages.Home.MenuItems.LabelConverter;
using prinevio.Sources.Pages.Home.MenuItems.Mail.ViewDelegates;

namespace prinevio.Sources.Pages.Home.MenuItems.Mail
{
    /// <summary>
    /// Tablet letters tile, built on the tablet item and tablet constants.
    /// </summary>
    public class HomeMailMenuItemTabletView : HomeMailMenuItemViewBase<HomeMailMenuItemViewModel, HomeMenuTabletItem>
    {
        protected override IHomeMenuBasicItemViewDelegate NewViewDelegate(HomeMailMenuItemViewModel vm, HomeDefaultUiConstantsConfig constantsConfig, IHomeMenuItemLabelConverter labelConverter)
            => new HomeMailMenuItemTabletViewDelegate(base.NewViewDelegate(vm, constantsConfig, LabelConverter) as HomeMailMenuItemBasicViewDelegate);

        protected override HomeDefaultUiConstantsConfig ConstantsConfig => HomeTabletUiConstantsConfig.Instance;
    }
}
