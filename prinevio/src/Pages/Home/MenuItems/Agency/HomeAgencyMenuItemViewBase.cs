/*
 * Shared base for agency menu item views, whatever the widget type W. It builds the basic agency
 * view delegate from the view model, the constants and the LabelConverter property. It handles one
 * view model property change itself.
 */
using System.ComponentModel;
using prinevio.Sources.Pages.Home.MenuItems.Agency.ViewDelegates;
using prinevio.Sources.Pages.Home.MenuItems.Components;
using prinevio.Sources.Pages.Home.MenuItems.Components.ViewDelegates;
using prinevio.Sources.Pages.Home.MenuItems.Configs;
using prinevio.Sources.Pages.Home.MenuItems.LabelConverter;

namespace prinevio.Sources.Pages.Home.MenuItems.Agency
{
    public abstract class HomeAgencyMenuItemViewBase<T, W> : HomeMenuItemViewBase<T, W> where T : HomeAgencyMenuItemViewModel where W : HomeMenuItemBase, new() 
    {
        public override void OnVmPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A UserAgency change only refreshes the item view and is not passed to the base
            // handler. Every other property name goes to the base.
            if (e.PropertyName == nameof(Vm.UserAgency))
            {
                ItemView.Refresh();
            }
            else
            {
                base.OnVmPropertyChanged(sender, e);
            }
        }
        protected override IHomeMenuBasicItemViewDelegate NewViewDelegate(T vm, HomeDefaultUiConstantsConfig constantsConfig, IHomeMenuItemLabelConverter labelConverter) => 
            new HomeAgencyMenuItemBasicViewDelegate(vm, constantsConfig, LabelConverter);
    }
}
