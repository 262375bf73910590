using prinevio.Sources.Pages.Home.MenuItems.Components;
using prinevio.Sources.Pages.Home.MenuItems.Components.ViewDelegates;
using prinevio.Sources.Pages.Home.MenuItems.Configs;
using prinevio.Sources.Pages.Home.MenuItems.LabelConverter;
using prinevio.Sources.Pages.Home.MenuItems.Mail.ViewDelegates;

namespace prinevio.Sources.Pages.Home.MenuItems.Mail
{
    /// <summary>
    /// Shared base for the letters views. Both views start from the basic letters delegate.
    /// </summary>
    public abstract class HomeMailMenuItemViewBase<T, W> : HomeMenuItemViewBase<T, W>
        where T : HomeMailMenuItemViewModel
        where W : HomeMenuItemBase, new()
    {
        protected override IHomeMenuBasicItemViewDelegate NewViewDelegate(T vm, HomeDefaultUiConstantsConfig constantsConfig, IHomeMenuItemLabelConverter labelConverter)
            => new HomeMailMenuItemBasicViewDelegate(vm, constantsConfig, LabelConverter);
    }
}
