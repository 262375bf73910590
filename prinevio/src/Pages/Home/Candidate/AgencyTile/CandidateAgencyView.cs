/*
 * Connects the candidate agency tile to the home menu. CandidateAgencyView pairs the agency view
 * model with CandidateAgencyTile, supplies the candidate constants config and creates a
 * CandidateAgencyViewDelegate. That delegate differs from the base agency delegate only in its
 * fixed item height.
 */
using Autofac;
using prinevio.Sources.Pages.Home.MenuItems.Agency;
using prinevio.Sources.Pages.Home.MenuItems.Agency.ViewDelegates;
using prinevio.Sources.Pages.Home.MenuItems.Components.ViewDelegates;
using prinevio.Sources.Pages.Home.MenuItems.Configs;
using prinevio.Sources.Pages.Home.MenuItems.LabelConverter;

namespace prinevio.Sources.Pages.Home.Candidate.AgencyTile
{
    public class CandidateAgencyView : HomeAgencyMenuItemViewBase<HomeAgencyMenuItemViewModel, CandidateAgencyTile>
    {
        protected override IHomeMenuBasicItemViewDelegate NewViewDelegate(HomeAgencyMenuItemViewModel vm, HomeDefaultUiConstantsConfig constantsConfig, IHomeMenuItemLabelConverter labelConverter)
        {
            return new CandidateAgencyViewDelegate(vm, constantsConfig, LabelConverter);
        }
        /// <summary>
        /// Returns the shared candidate config instance in place of the default constants.
        /// </summary>
        protected override HomeDefaultUiConstantsConfig ConstantsConfig => HomeCandidateUIConstantsConfig.Instance;
    }

    public class CandidateAgencyViewDelegate : HomeAgencyMenuItemBasicViewDelegate
    {
        /// <summary>
        /// Fixed tile height of 96 for every candidate agency item.
        /// </summary>
        public override double ItemHeight => 96;
        public CandidateAgencyViewDelegate(HomeAgencyMenuItemViewModel vm, HomeDefaultUiConstantsConfig constants, IHomeMenuItemLabelConverter labelConverter)
            : base(vm, constants, labelConverter)
        {
        }
    }
}
