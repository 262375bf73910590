/*
 * Supplies the basic upload view delegate to every upload item view, whether phone or tablet. The
 * delegate is built from the view model, the constants config and the view's LabelConverter
 * property, and the tablet view wraps the result.
 */
using prinevio.Sources.Pages.Home.MenuItems.Components;
using prinevio.Sources.Pages.Home.MenuItems.Components.ViewDelegates;
using prinevio.Sources.Pages.Home.MenuItems.Configs;
using prinevio.Sources.Pages.Home.MenuItems.LabelConverter;
using prinevio.Sources.Pages.Home.MenuItems.Upload.ViewDelegates;

namespace prinevio.Sources.Pages.Home.MenuItems.Upload
{
    public abstract class HomeUploadMenuItemViewBase<T, W> : HomeMenuItemViewBase<T, W> where T : HomeUploadMenuItemViewModel where W : HomeMenuItemBase, new()
    {        

        protected override IHomeMenuBasicItemViewDelegate NewViewDelegate(T vm, HomeDefaultUiConstantsConfig constantsConfig, IHomeMenuItemLabelConverter labelConverter)
                               => new HomeUploadMenuItemBasicViewDelegate(vm, constantsConfig, LabelConverter);
    }
}
