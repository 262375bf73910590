/*
 * Tablet layout for the compensation home menu item: it uses the big tablet item type, tablet UI
 * constants and the tablet delegate, which differs from the phone one only in its secondary action
 * label.
 */
using prinevio.Sources.Pages.Home.MenuItems.Compensation.ViewDelegates;
using prinevio.Sources.Pages.Home.MenuItems.Components;
using prinevio.Sources.Pages.Home.MenuItems.Components.ViewDelegates;
using prinevio.Sources.Pages.Home.MenuItems.Configs;
using prinevio.Sources.Pages.Home.MenuItems.LabelConverter;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.Home.MenuItems.Compensation
{
    public class HomeCompensationMenuItemTabletView : HomeCompensationMenuItemViewBase<HomeCompensationMenuItemViewModel, HomeMenuTabletBigItem>
    {
        /// <summary>
        /// Same layering as the phone view, but the outer wrapper is the tablet delegate.
        /// </summary>
        protected override IHomeMenuBasicItemViewDelegate NewViewDelegate(HomeCompensationMenuItemViewModel vm, HomeDefaultUiConstantsConfig constantsConfig, IHomeMenuItemLabelConverter labelConverter)
        {
            return new HomeCompensationMenuItemTabletViewDelegate(new HomeCompensationMenuItemBasicViewDelegate(vm, constantsConfig, LabelConverter));
        }

        /// <summary>
        /// Replaces the base constants with the tablet set for this view.
        /// </summary>
        protected override HomeDefaultUiConstantsConfig ConstantsConfig => HomeTabletUiConstantsConfig.Instance;
    }
}
