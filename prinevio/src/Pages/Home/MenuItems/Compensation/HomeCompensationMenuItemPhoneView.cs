/*
 * Phone layout for the compensation home menu item, shown as a big item. Its delegates form two
 * layers. A basic compensation delegate supplies the title, status, information and icon. The
 * compensation delegate wraps it and adds the primary action text and the payments secondary
 * action.
 */
using NormeZo.Forms.Extras.Behaviors;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Pages.Home.MenuItems.Compensation.ViewDelegates;
using prinevio.Sources.Pages.Home.MenuItems.Components;
using prinevio.Sources.Pages.Home.MenuItems.Components.ViewDelegates;
using prinevio.Sources.Pages.Home.MenuItems.Configs;
using prinevio.Sources.Pages.Home.MenuItems.LabelConverter;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.Home.MenuItems.Compensation
{
    public class HomeCompensationMenuItemPhoneView : HomeCompensationMenuItemViewBase<HomeCompensationMenuItemViewModel, HomeMenuBigItem>
    {
        /// <summary>
        /// Builds the basic delegate with the LabelConverter property and passes the
        /// constantsConfig argument to it unchanged.
        /// </summary>
        protected override IHomeMenuBasicItemViewDelegate NewViewDelegate(HomeCompensationMenuItemViewModel vm, HomeDefaultUiConstantsConfig constantsConfig, IHomeMenuItemLabelConverter labelConverter)
        {
            return new HomeCompensationMenuItemViewDelegate(new HomeCompensationMenuItemBasicViewDelegate(vm, constantsConfig, LabelConverter));
        }
    }
}
