/*
 * Tablet layout for the attestations home menu item: it uses the tablet item type and tablet UI
 * constants, and wraps the shared basic attestations delegate in a tablet-specific delegate.
 */
using prinevio.Sources.Pages.Home.MenuItems.Attestations.ViewDelegates;
using prinevio.Sources.Pages.Home.MenuItems.Components;
using prinevio.Sources.Pages.Home.MenuItems.Components.ViewDelegates;
using prinevio.Sources.Pages.Home.MenuItems.Configs;
using prinevio.Sources.Pages.Home.MenuItems.LabelConverter;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.Home.MenuItems.Attestations
{

    public class HomeAttestationsMenuItemTabletView : HomeAttestationsMenuItemViewBase<HomeAttestationsMenuItemViewModel, HomeMenuTabletItem>
    {
        /// <summary>
        /// The base builds a HomeAttestationsMenuItemBasicViewDelegate, so the cast yields that
        /// delegate and the tablet delegate decorates it; the converter passed along is the
        /// LabelConverter property.
        /// </summary>
        protected override IHomeMenuBasicItemViewDelegate NewViewDelegate(HomeAttestationsMenuItemViewModel vm, HomeDefaultUiConstantsConfig constantsConfig, IHomeMenuItemLabelConverter labelConverter)
        {
            return new HomeAttestationsMenuItemTabletViewDelegate(
                base.NewViewDelegate(vm, constantsConfig, LabelConverter) as HomeAttestationsMenuItemBasicViewDelegate);
        }

        /// <summary>
        /// Replaces the base constants with the tablet set for this view.
        /// </summary>
        protected override HomeDefaultUiConstantsConfig ConstantsConfig => HomeTabletUiConstantsConfig.Instance;
    }
}
