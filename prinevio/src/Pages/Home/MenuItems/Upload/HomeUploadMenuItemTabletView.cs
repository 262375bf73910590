/*
 * Shows the upload home menu item on the tablet item control using the tablet constants config.
 * The generic base builds the basic upload delegate, and this view wraps it in the tablet
 * delegate, which adds the secondary send-files action.
 */
using prinevio.Sources.Pages.Home.MenuItems.Components;
using prinevio.Sources.Pages.Home.MenuItems.Components.ViewDelegates;
using prinevio.Sources.Pages.Home.MenuItems.Upload.ViewDelegates;

namespace prinevio.Sources.Pages.Home.MenuItems.Upload
{
    public class HomeUploadMenuItemTabletView : HomeUploadMenuItemViewBase<HomeUploadMenuItemViewModel, HomeMenuTabletItem>
    {
        /// <summary>
        /// The as cast gives null if the base delegate is not an upload basic delegate; the upload
        /// view base shown here always creates that type.
        /// </summary>
        protected override IHomeMenuBasicItemViewDelegate NewViewDelegate(HomeUploadMenuItemViewModel vm,  Configs.HomeDefaultUiConstantsConfig constantsConfig, LabelConverter.IHomeMenuItemLabelConverter labelConverter)
                           => new HomeUploadMenuItemTabletViewDelegate(base.NewViewDelegate(vm, constantsConfig, LabelConverter) as HomeUploadMenuItemBasicViewDelegate);

        protected override Configs.HomeDefaultUiConstantsConfig ConstantsConfig => Configs.HomeTabletUiConstantsConfig.Instance;
    }
}
