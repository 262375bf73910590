/*
 * Fills in the change-of-situation tile for the shared basic delegate: a fixed title and action
 * status text, and icons with their sizes read from the constants config given at construction.
 * Phone and tablet forms therefore differ only through that config. The tile has no notification
 * badge.
 */
using prinevio.Sources.Pages.Home.MenuItems.Components.ViewDelegates;
using prinevio.Sources.Pages.Home.MenuItems.Configs;
using prinevio.Sources.Pages.Home.MenuItems.LabelConverter;
using prinevio.Sources.Res;

namespace prinevio.Sources.Pages.Home.MenuItems.StatusChange.ViewDelegates
{
    /// <summary>
    /// Basic change-of-situation tile with a fixed title, an action status text and no badge.
    /// </summary>
    public class HomeStatusChangeMenuItemBasicViewDelegate : HomeMenuBasicItemViewDelegate<HomeStatusChangeMenuItemViewModel>
    {
        public override string Title => AppResources.HomeStatusChangeTitle;

        public HomeStatusChangeMenuItemBasicViewDelegate(HomeStatusChangeMenuItemViewModel vm, HomeDefaultUiConstantsConfig constants, IHomeMenuItemLabelConverter labelConverter)
            : base(vm, constants, labelConverter)
        {
        }

        /// <summary>
        /// The text does not depend on the view model state: it is always the action label, in the
        /// action style.
        /// </summary>
        public override void UpdateStatusText()
        {
            StatusText = AppResources.HomeStatusChangeActionLabel;
            StatusTextStyle = ConstantsConfig.StatusTextWithActionStyle;
        }

        /// <summary>
        /// Normal, disabled and feature-disabled icons all come from the constants config.
        /// </summary>
        public override string Icon => ConstantsConfig.StatusChangeIcon;
        public override double IconWidthRequest => ConstantsConfig.StatusChangeIconWidth;
        public override double IconHeightRequest => ConstantsConfig.StatusChangeIconHeight;
        public override string DisabledIcon => ConstantsConfig.StatusChangeDisabledIcon;
        public override string FeatureDisabledIcon => ConstantsConfig.StatusChangeFeatureDisabledIcon;
        /// <summary>
        /// The badge icon is null and its width and height are 0, so it takes no space.
        /// </summary>
        public override string NotifIcon => default;
        public override double NotifIconWidthRequest => default;
        public override double NotifIconHeightRequest => default;
    }
}
