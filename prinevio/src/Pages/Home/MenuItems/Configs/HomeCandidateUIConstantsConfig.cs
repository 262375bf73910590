/*
 * Provides one lazily created configuration for candidate home items that replaces the default
 * values with zero border radius and width, a small item height of 65 and the candidate padding
 * from HomeDefaultConstants.
 */
using prinevio.Sources.Pages.Home.MenuItems.Constants;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Home.MenuItems.Configs
{
    public class HomeCandidateUIConstantsConfig:HomeDefaultUiConstantsConfig
    {
        private static HomeCandidateUIConstantsConfig _instance;

        public static HomeCandidateUIConstantsConfig Instance => _instance ?? (_instance = new HomeCandidateUIConstantsConfig());

        public override double ItemBorderRadius => 0;

        public override double ItemBorderWidth => 0;

        public override double SmallItemHeight => 65;

        public override Thickness ItemPadding => HomeDefaultConstants.HOME_CANDIDATE_ITEM_PADDING;
    }
}
