/*
 * Builds the phone version of the status update home menu item on the big item control. The view
 * delegate is layered: a basic delegate is created from the view model, the constants config and
 * the view's label converter, then wrapped in the status update view delegate that the view uses.
 */
using prinevio.Sources.Pages.Home.MenuItems.Components;
using prinevio.Sources.Pages.Home.MenuItems.Components.ViewDelegates;
using prinevio.Sources.Pages.Home.MenuItems.Configs;
using prinevio.Sources.Pages.Home.MenuItems.LabelConverter;
using prinevio.Sources.Pages.Home.MenuItems.StatusUpdate.ViewDelegates;

namespace prinevio.Sources.Pages.Home.MenuItems.StatusUpdate
{
    public class HomeStatusUpdateMenuItemPhoneView : HomeStatusUpdateMenuItemViewBase<HomeStatusUpdateMenuItemViewModel, HomeMenuBigItem>
    {
        protected override IHomeMenuBasicItemViewDelegate NewViewDelegate(HomeStatusUpdateMenuItemViewModel vm,
                                                                          HomeDefaultUiConstantsConfig constantsConfig,
                                                                          IHomeMenuItemLabelConverter labelConverter)
        {
            var basicViewDelegate = new HomeStatusUpdateMenuItemBasicViewDelegate(vm, constantsConfig, LabelConverter);
            // The wrapper receives the basic delegate and is the only delegate handed back to the
            // view.
            return new HomeStatusUpdateMenuItemViewDelegate(basicViewDelegate);
        }
    }
}
