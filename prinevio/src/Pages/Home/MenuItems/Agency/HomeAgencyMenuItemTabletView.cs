/*
 * Tablet variant of the agency menu item. ConstantsConfig returns the tablet singleton, and the
 * view delegate is the base's basic agency delegate wrapped in a tablet delegate. If the base
 * returns another type, the as cast passes null to the wrapper.
 */
using prinevio.Sources.Pages.Home.MenuItems.Agency.ViewDelegates;
using prinevio.Sources.Pages.Home.MenuItems.Components;
using prinevio.Sources.Pages.Home.MenuItems.Components.ViewDelegates;
using prinevio.Sources.Pages.Home.MenuItems.Configs;
using prinevio.Sources.Pages.Home.MenuItems.LabelConverter;

namespace prinevio.Sources.Pages.Home.MenuItems.Agency
{
    public class HomeAgencyMenuItemTabletView : HomeAgencyMenuItemViewBase<HomeAgencyMenuItemViewModel, HomeMenuTabletItem>
    {
        protected override IHomeMenuBasicItemViewDelegate NewViewDelegate(HomeAgencyMenuItemViewModel vm, HomeDefaultUiConstantsConfig constantsConfig, IHomeMenuItemLabelConverter labelConverter) => 
            new HomeAgencyMenuItemTabletViewDelegate(base.NewViewDelegate(vm, constantsConfig, LabelConverter) as HomeAgencyMenuItemBasicViewDelegate);
        protected override HomeDefaultUiConstantsConfig ConstantsConfig => HomeTabletUiConstantsConfig.Instance;
    }
}
