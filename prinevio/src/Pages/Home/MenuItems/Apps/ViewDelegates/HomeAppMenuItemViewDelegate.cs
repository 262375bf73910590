/*
 * Adapts an app item view model for display. The tile height comes from the big-item primary tile
 * constant. The icon, title, information text, button label and button styles are read straight
 * from the view model on each access.
 */
using NormeZo.Forms.Extras.DeviceProxies;
using Xamarin.Forms;
using prinevio.Sources.Pages.Home.MenuItems.Apps.ViewModels;
using prinevio.Sources.Pages.Home.MenuItems.Components.ViewDelegates;
using prinevio.Sources.Pages.Home.MenuItems.Configs;
using prinevio.Sources.Pages.Home.MenuItems.LabelConverter;

namespace prinevio.Sources.Pages.Home.MenuItems.Apps.ViewDelegates
{
    public class HomeAppMenuItemViewDelegate : HomeMenuBasicItemViewDelegate<HomeAppMenuItemBaseViewModel>
    {
        #region Overrides Properties
        public override double ItemHeight => ConstantsConfig.BigItemPrimaryTileHeight;
        public override string Icon => Vm.Icon;
        public override string Title => Vm.Title;
        public Style ButtonLabelContainerStyle => Vm.ButtonLabelContainerStyle;
        public Style ButtonLabelStyle => Vm.ButtonLabelStyle;
        public string ButtonLabel => Vm.ButtonLabel;
        
        #endregion

        public HomeAppMenuItemViewDelegate(HomeAppMenuItemBaseViewModel vm, HomeDefaultUiConstantsConfig constants, IHomeMenuItemLabelConverter labelConverter) : base(vm, constants, labelConverter)
        {
            // Runs after the base constructor has finished. Through SetNeedRefresh and UpdateAll
            // it fills in the view model's texts and styles before this constructor returns.
            vm.Init();
        }

        #region Overrides Methods
        public override void UpdateInformationsText()
        {
            InformationsText = Vm.InformationsText;
        }       
        #endregion
    }
}
