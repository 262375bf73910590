/*
 * Tablet variant of the agency tile, built on the basic delegate and adding an always-visible
 * search action beneath it. The tile height grows by the secondary tile height. The action's text
 * and accessibility label switch to the unavailable wording unless the secondary service is both
 * available and open.
 */
using System.Collections.Generic;
using prinevio.Sources.Pages.Home.MenuItems.Components.ViewDelegates;
using prinevio.Sources.Res;
using prinevio.Sources.Utils.Accessibility;

namespace prinevio.Sources.Pages.Home.MenuItems.Agency.ViewDelegates
{
    public class HomeAgencyMenuItemTabletViewDelegate : HomeMenuItemWithActionsViewDelegate<HomeAgencyMenuItemViewModel>
    {
        public HomeAgencyMenuItemTabletViewDelegate(HomeAgencyMenuItemBasicViewDelegate basicViewDelegate) : base(basicViewDelegate)
        {
        }

        public override double ItemHeight => ConstantsConfig.SmallItemHeight + ConstantsConfig.BigItemSecondaryTileHeight;
        /// <summary>
        /// When the search service is unavailable or closed, the label is built here so it speaks
        /// the unavailable wording instead of the base label.
        /// </summary>
        public override string SecondaryAccessibilityName => Vm.IsSecondaryServiceAvailable && Vm.IsSecondaryServiceOpen ? base.SecondaryAccessibilityName : new List<string> { Title, AppResources.HomeAgencySearchActionLabel, AppResources.HomeAgencySearchActionUnavailableLabel }.Join();

        /// <summary>
        /// Spoken while the secondary action is loading: title, search label and the loading word.
        /// </summary>
        public override string SecondaryLoadingAccessibilityName => new List<string> { Title, AppResources.HomeAgencySearchActionLabel, AppResources.Loading }.Join();
        public override bool IsVisibleSecondaryAction => true;

        public override string SecondaryActionText => Vm.IsSecondaryServiceAvailable && Vm.IsSecondaryServiceOpen
            ? AppResources.HomeAgencySearchActionLabel
            : AppResources.HomeAgencySearchActionUnavailableLabel;

        public override string SecondaryActionIcon => "home_agency_search_tablet.png";
        public override double SecondaryActionIconWidthRequest => 17;
        public override double SecondaryActionIconHeightRequest => 18;
        /// <summary>
        /// No notification badge: a null icon with zero size.
        /// </summary>
        public override string SecondaryActionNotifIcon => null;
        public override double SecondaryActionNotifIconWidthRequest => 0;
        public override double SecondaryActionNotifIconHeightRequest => 0;
        public override string DisabledSecondaryActionIcon => "home_agency_search_disabled_tablet.png";
        /// <summary>
        /// The disabled icon uses the same 17 by 18 size as the enabled one, so switching between
        /// them keeps the same footprint.
        /// </summary>
        public override double DisabledSecondaryActionIconWidthRequest => 17;
        public override double DisabledSecondaryActionIconHeightRequest => 18;
    }
}
