/*
 * Shared base for the attestations menu item views: it restricts the view model to the
 * attestations type and gives every view the same basic attestations delegate as its starting
 * point.
 */
using prinevio.Sources.Pages.Home.MenuItems.Attestations.ViewDelegates;
using prinevio.Sources.Pages.Home.MenuItems.Components;
using prinevio.Sources.Pages.Home.MenuItems.Components.ViewDelegates;
using prinevio.Sources.Pages.Home.MenuItems.Configs;
using prinevio.Sources.Pages.Home.MenuItems.LabelConverter;

namespace prinevio.Sources.Pages.Home.MenuItems.Attestations
{
    public abstract class HomeAttestationsMenuItemViewBase<T,W> : HomeMenuItemViewBase<T,W> 
        where T : HomeAttestationsMenuItemViewModel
        where W : HomeMenuItemBase, new()
    {
        /// <summary>
        /// Subclasses may wrap this result, as the tablet view does; the delegate receives the
        /// LabelConverter property rather than the labelConverter argument.
        /// </summary>
        protected override IHomeMenuBasicItemViewDelegate NewViewDelegate(T vm, HomeDefaultUiConstantsConfig constantsConfig, IHomeMenuItemLabelConverter labelConverter)
        {
            return new HomeAttestationsMenuItemBasicViewDelegate(vm, constantsConfig, LabelConverter);
        }
    }
}
