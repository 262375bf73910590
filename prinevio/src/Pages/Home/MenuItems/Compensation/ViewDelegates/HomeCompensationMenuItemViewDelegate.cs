/*
 * Adds the primary action text and the payments secondary action to the compensation item,
 * wrapping the basic delegate passed to the constructor. The action text is built the same way as
 * in the basic delegate: MenuItemStatus's action text provider is updated with the current data
 * before being read. The secondary action is always visible. Its label, accessibility text and
 * icons switch between the available and unavailable states using the view model's
 * configuration-based secondary flags.
 */
using System.Collections.Generic;
using prinevio.Sources.Pages.Home.MenuItems.Components.ViewDelegates;
using prinevio.Sources.Res;
using prinevio.Sources.Utils.Accessibility;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Home.MenuItems.Compensation.ViewDelegates
{
    public class HomeCompensationMenuItemViewDelegate : HomeMenuItemWithActionsViewDelegate<HomeCompensationMenuItemViewModel>
    {
        public HomeCompensationMenuItemViewDelegate(HomeCompensationMenuItemBasicViewDelegate basicViewDelegate)
            : base(basicViewDelegate)
        {
        }

        public override void UpdateActionText()
        {
            // Not connected: empty action text and a blank label style.
            if (!Vm.IsLoggedIn || Vm.User == null)
            {
                ActionTextStyle = new Style(typeof(Label));
                ActionText = string.Empty;
                return;
            }
            // Kept in a local so that Update and the Text and Style reads act on the same provider
            // instance.
            var textProvider = Vm.MenuItemStatus.ActionTextProvider;

            textProvider.Update(new CompensationItemDataSources
            {
                CompensationData = Vm.CompensationData,
                AllocationRequestData = Vm.AllocationRequestData
            });
            ActionText = textProvider.Text;
            ActionTextStyle = textProvider.Style;
        }

        public override string SecondaryAccessibilityName
        {
            get
            {
                // The inherited name is used only when payments are available and open; otherwise
                // the unavailable wording is announced.
                if (Vm.IsSecondaryServiceAvailable && Vm.IsSecondaryServiceOpen)
                {
                    return base.SecondaryAccessibilityName;
                }
                return new List<string>
                {
                    Title,
                    AppResources.HomeCompensationPaymentsActionLabel,
                    AppResources.HomeCompensationPaymentsActionUnavailableLabel
                }.Join();
            }
        }
        public override string SecondaryLoadingAccessibilityName
        {
            get
            {
                // Always announces loading, whatever the current state; the caller decides when to
                // use it.
                return new List<string>
                {
                    Title,
                    AppResources.HomeCompensationPaymentsActionLabel, 
                    AppResources.Loading
                }.Join();
            }
        }


        public override Style StatusTextDisabledStyle => ConstantsConfig.BigItemStatusTextDisabledStyle;
        public override Style StatusTextUnavailableStyle => ConstantsConfig.BigItemStatusTextUnavailableStyle;

        public override double ItemHeight => ConstantsConfig.BigItemHeight;

        /// <summary>
        /// Shown even when payments are unavailable; only its label and icons change.
        /// </summary>
        public override bool IsVisibleSecondaryAction => true;

        public override string SecondaryActionText => !Vm.IsSecondaryServiceAvailable || !Vm.IsSecondaryServiceOpen
                        ? AppResources.HomeCompensationPaymentsActionUnavailableLabel
                        : AppResources.HomeCompensationPaymentsActionLabel;

        public override string SecondaryActionIcon => ConstantsConfig.CompensationPaymentsIcon;

        public override double SecondaryActionIconWidthRequest => ConstantsConfig.CompensationPaymentsIconWidth;

        public override double SecondaryActionIconHeightRequest => ConstantsConfig.CompensationPaymentsIconHeight;

        public override string SecondaryActionNotifIcon => null;
        public override double SecondaryActionNotifIconWidthRequest => 0;
        public override double SecondaryActionNotifIconHeightRequest => 0;

        /// <summary>
        /// The disabled icon uses the same width and height constants as the enabled icon.
        /// </summary>
        public override string DisabledSecondaryActionIcon => ConstantsConfig.CompensationPaymentsIconDisabled;

        public override double DisabledSecondaryActionIconWidthRequest => ConstantsConfig.CompensationPaymentsIconWidth;

        public override double DisabledSecondaryActionIconHeightRequest => ConstantsConfig.CompensationPaymentsIconHeight;
    }
}
