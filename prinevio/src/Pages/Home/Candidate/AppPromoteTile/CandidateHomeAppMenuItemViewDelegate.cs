/*
 * Gives the candidate home app tile fixed layout sizes. The view model, constants and label
 * converter go to the base delegate unchanged. Only the item height (96) and the icon request size
 * (62 wide, 76 high) are overridden.
 */
using prinevio.Sources.Pages.Home.MenuItems.Apps.ViewDelegates;
using prinevio.Sources.Pages.Home.MenuItems.Apps.ViewModels;
using prinevio.Sources.Pages.Home.MenuItems.Configs;
using prinevio.Sources.Pages.Home.MenuItems.LabelConverter;

namespace prinevio.Sources.Pages.Home.Candidate.AppPromoteTile
{
    public class CandidateHomeAppMenuItemViewDelegate : HomeAppMenuItemViewDelegate
    {
        public CandidateHomeAppMenuItemViewDelegate(HomeAppMenuItemBaseViewModel vm, HomeDefaultUiConstantsConfig constants, IHomeMenuItemLabelConverter labelConverter) : base(vm, constants, labelConverter)
        {
        }

        public override double ItemHeight
        {
            get => 96;
        }
        public override double IconWidthRequest => 62;
        public override double IconHeightRequest => 76;
    }
}
