/*
 * Builds the tablet version of the status update home menu item on the tablet big item control. It
 * creates the same basic delegate as the phone view but wraps it in the tablet view delegate, and
 * it reads its sizes and assets from the tablet constants config.
 */
using prinevio.Sources.Pages.Home.MenuItems.Components;
using prinevio.Sources.Pages.Home.MenuItems.Components.ViewDelegates;
using prinevio.Sources.Pages.Home.MenuItems.Configs;
using prinevio.Sources.Pages.Home.MenuItems.LabelConverter;
using prinevio.Sources.Pages.Home.MenuItems.StatusUpdate.ViewDelegates;

namespace prinevio.Sources.Pages.Home.MenuItems.StatusUpdate
{
    public class HomeStatusUpdateMenuItemTabletView : HomeStatusUpdateMenuItemViewBase<HomeStatusUpdateMenuItemViewModel, HomeMenuTabletBigItem>
    {
        protected override IHomeMenuBasicItemViewDelegate NewViewDelegate(HomeStatusUpdateMenuItemViewModel vm, HomeDefaultUiConstantsConfig constantsConfig, IHomeMenuItemLabelConverter labelConverter)
        {
            var basicViewDelegate = new HomeStatusUpdateMenuItemBasicViewDelegate(vm, constantsConfig, LabelConverter);
            return new HomeStatusUpdateMenuItemTabletViewDelegate(basicViewDelegate);
        }

        /// <summary>
        /// Every read returns the shared tablet config instance instead of the base default, so
        /// tablet sizes and styles apply.
        /// </summary>
        protected override HomeDefaultUiConstantsConfig ConstantsConfig => HomeTabletUiConstantsConfig.Instance;
    }
}
