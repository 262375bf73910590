/*
 * Candidate view for the offers-app tile. It makes the base view use the candidate-sized delegate
 * and the candidate UI constants.
 */
using prinevio.Sources.Pages.Home.MenuItems.Components;
using prinevio.Sources.Pages.Home.MenuItems.Components.ViewDelegates;
using prinevio.Sources.Pages.Home.MenuItems.Configs;
using prinevio.Sources.Pages.Home.MenuItems.LabelConverter;

namespace prinevio.Sources.Pages.Home.Candidate.AppPromoteTile
{
    public class CandidatePromoteMyOfferAppView : HomeMenuItemViewBase<CandidatePromoteMyOfferAppViewModel, CandidateAppPromoteItem>
    {
        protected override IHomeMenuBasicItemViewDelegate NewViewDelegate(CandidatePromoteMyOfferAppViewModel vm, HomeDefaultUiConstantsConfig constantsConfig, IHomeMenuItemLabelConverter labelConverter)
        {
            // The delegate gets the constants passed in but the view's own LabelConverter
            // property, not the labelConverter parameter.
            return new CandidateHomeAppMenuItemViewDelegate(vm, constantsConfig, LabelConverter);
        }

        protected override HomeDefaultUiConstantsConfig ConstantsConfig
        {
            // The same shared candidate constants instance is returned on every read.
            get => HomeCandidateUIConstantsConfig.Instance;
        }
    }
}
