/*
 * Phone layout for the attestations home menu item: it pairs the attestations view model with a
 * small item and supplies a label converter built from the current constants config.
 */
using NormeZo.Forms.Extras.Behaviors;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Pages.Home.MenuItems.Components;
using prinevio.Sources.Pages.Home.MenuItems.Components.ViewDelegates;
using prinevio.Sources.Pages.Home.MenuItems.Configs;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using prinevio.Sources.Pages.Home.MenuItems.LabelConverter;

namespace prinevio.Sources.Pages.Home.MenuItems.Attestations
{

    public class HomeAttestationsMenuItemPhoneView : HomeAttestationsMenuItemViewBase<HomeAttestationsMenuItemViewModel,HomeMenuSmallItem>
    {
        /// <summary>
        /// A new converter is built on every read, from whichever ConstantsConfig the base
        /// provides.
        /// </summary>
        protected override IHomeMenuItemLabelConverter LabelConverter => new HomeMenuSmallItemLabelConverter(ConstantsConfig);
    }
}
