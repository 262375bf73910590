/*
 * Tablet variant of the compensation delegate with actions: only the payments action label
 * differs, using the tablet wording when payments are available and open.
 */
using prinevio.Sources.Res;

namespace prinevio.Sources.Pages.Home.MenuItems.Compensation.ViewDelegates
{
    public class HomeCompensationMenuItemTabletViewDelegate : HomeCompensationMenuItemViewDelegate
    {
        public HomeCompensationMenuItemTabletViewDelegate(HomeCompensationMenuItemBasicViewDelegate basicViewDelegate)
            : base(basicViewDelegate)
        {
        }

        public override double ItemHeight => ConstantsConfig.BigItemHeight;

        /// <summary>
        /// If the configuration is unavailable or payments are closed, the unavailable label is
        /// shown.
        /// </summary>
        public override string SecondaryActionText => !Vm.IsSecondaryServiceAvailable || !Vm.IsSecondaryServiceOpen
                        ? AppResources.HomeCompensationPaymentsActionUnavailableLabel
                        : AppResources.HomeCompensationPaymentsActionTabletLabel;
    }
}
