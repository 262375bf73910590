/*
 * View for a home menu app item, drawn with the app item widget. It accepts any app item view
 * model and gives it an app item delegate built from the constants config and the LabelConverter
 * property.
 */
using prinevio.Sources.Pages.Home.MenuItems.Apps.ViewDelegates;
using prinevio.Sources.Pages.Home.MenuItems.Apps.ViewModels;
using prinevio.Sources.Pages.Home.MenuItems.Components;
using prinevio.Sources.Pages.Home.MenuItems.Components.ViewDelegates;
using prinevio.Sources.Pages.Home.MenuItems.Configs;
using prinevio.Sources.Pages.Home.MenuItems.LabelConverter;

namespace prinevio.Sources.Pages.Home.MenuItems.Apps
{
    public class HomeAppMenuItemView : HomeMenuItemViewBase<HomeAppMenuItemBaseViewModel, HomeMenuAppItem>
    {
        protected override IHomeMenuBasicItemViewDelegate NewViewDelegate(HomeAppMenuItemBaseViewModel vm, HomeDefaultUiConstantsConfig constantsConfig, IHomeMenuItemLabelConverter labelConverter) =>
            new HomeAppMenuItemViewDelegate(vm, constantsConfig, LabelConverter);
    }
}
