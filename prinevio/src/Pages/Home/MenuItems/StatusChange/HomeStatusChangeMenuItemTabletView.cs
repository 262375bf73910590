/*
 * Tablet change-of-situation tile: it uses the tablet item and the tablet constants, and wraps the
 * basic change-of-situation delegate built by the shared base in the tablet delegate, so both
 * forms share one title, status text and icon set.
 */
using prinevio.Sources.Pages.Home.MenuItems.Components;
using prinevio.Sources.Pages.Home.MenuItems.Components.ViewDelegates;
using prinevio.Sources.Pages.Home.MenuItems.Configs;
using prinevio.Sources.Pages.Home.MenuItems.LabelConverter;
using prinevio.Sources.Pages.Home.MenuItems.StatusChange.ViewDelegates;

namespace prinevio.Sources.Pages.Home.MenuItems.StatusChange
{
    /// <summary>
    /// Tablet change-of-situation tile, built on the tablet item and tablet constants.
    /// </summary>
    public class HomeStatusChangeMenuItemTabletView : HomeStatusChangeMenuItemViewBase<HomeStatusChangeMenuItemViewModel, HomeMenuTabletItem>
    {
        /// <summary>
        /// The base builds the basic delegate, and the "as" cast hands it to the tablet delegate,
        /// which wraps it.
        /// </summary>
        protected override IHomeMenuBasicItemViewDelegate NewViewDelegate(HomeStatusChangeMenuItemViewModel vm, HomeDefaultUiConstantsConfig constantsConfig, IHomeMenuItemLabelConverter labelConverter)
            => new HomeStatusChangeMenuItemTabletViewDelegate(base.NewViewDelegate(vm, constantsConfig, LabelConverter) as HomeStatusChangeMenuItemBasicViewDelegate);

        /// <summary>
        /// The tablet singleton replaces the default constants, so this tile takes tablet sizes and
        /// icons.
        /// </summary>
        protected override HomeDefaultUiConstantsConfig ConstantsConfig => HomeTabletUiConstantsConfig.Instance;
    }
}
