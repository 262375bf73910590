/*
 * Shared base of the phone and tablet change-of-situation tiles: it fixes the view model type and
 * builds the basic change-of-situation delegate, which the phone view uses as it is and the tablet
 * view wraps.
 */
using prinevio.Sources.Pages.Home.MenuItems.Components;
using prinevio.Sources.Pages.Home.MenuItems.Components.ViewDelegates;
using prinevio.Sources.Pages.Home.MenuItems.Configs;
using prinevio.Sources.Pages.Home.MenuItems.LabelConverter;
using prinevio.Sources.Pages.Home.MenuItems.StatusChange.ViewDelegates;

namespace prinevio.Sources.Pages.Home.MenuItems.StatusChange
{
    /// <summary>
    /// Shared base for the change-of-situation views. Both views start from the basic delegate.
    /// </summary>
    public abstract class HomeStatusChangeMenuItemViewBase<T, W> : HomeMenuItemViewBase<T, W>
        where T : HomeStatusChangeMenuItemViewModel
        where W : HomeMenuItemBase, new()
    {
        /// <summary>
        /// The delegate gets the view model, the constants config passed in and the concrete view's
        /// LabelConverter property.
        /// </summary>
        protected override IHomeMenuBasicItemViewDelegate NewViewDelegate(T vm, HomeDefaultUiConstantsConfig constantsConfig, IHomeMenuItemLabelConverter labelConverter)
            => new HomeStatusChangeMenuItemBasicViewDelegate(vm, constantsConfig, LabelConverter);
    }
}
