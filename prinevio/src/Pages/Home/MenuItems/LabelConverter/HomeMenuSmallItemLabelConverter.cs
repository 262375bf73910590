/*
 * Gives the same label styles as the default converter, except that status and action text use the
 * config's small-item font sizes.
 */
using prinevio.Sources.Pages.Home.MenuItems.Configs;

namespace prinevio.Sources.Pages.Home.MenuItems.LabelConverter
{

    public class HomeMenuSmallItemLabelConverter : DefaultHomeMenuItemLabelConverter
    {
        public HomeMenuSmallItemLabelConverter(HomeDefaultUiConstantsConfig constantsConfig) : base(constantsConfig)
        {
            // This runs after the base constructor has set the default sizes and overwrites them.
            StatusTextFontSize = ConstantsConfig.SmallItemStatusTextFontSize;
            ActionTextFontSize = ConstantsConfig.SmallItemActionTextFontSize;
        }
    }
}
