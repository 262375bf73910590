/*
 * Extends the basic upload delegate for tablets with an always-visible secondary "send files"
 * action. When the secondary service is both available and open, the action shows its normal label
 * and the base accessibility name. Otherwise both switch to the unavailable wording. The item is
 * as tall as a small item plus one secondary tile. The secondary action uses fixed icon files and
 * sizes, and it never shows a notification icon.
 */
using prinevio.Sources.Pages.Home.MenuItems.Components.ViewDelegates;
using prinevio.Sources.Utils.Accessibility;
using System.Collections.Generic;
using System.Linq;

namespace prinevio.Sources.Pages.Home.MenuItems.Upload.ViewDelegates
{
    using Res = prinevio.Sources.Res.AppResources;

    public class HomeUploadMenuItemTabletViewDelegate: HomeMenuItemWithActionsViewDelegate<HomeUploadMenuItemViewModel>
    {
        public HomeUploadMenuItemTabletViewDelegate(HomeUploadMenuItemBasicViewDelegate basicViewDelegate)
                    : base(basicViewDelegate) { }

        /// <summary>
        /// Both flags must be true for the normal name; if either is false, the title, action label
        /// and unavailable label are joined instead.
        /// </summary>
        public override string SecondaryAccessibilityName => (Vm.IsSecondaryServiceAvailable && Vm.IsSecondaryServiceOpen)
                                                           ? base.SecondaryAccessibilityName
                                                           : new List<string> { Title, Res.HomeUploadSendFilesActionLabel, Res.HomeUploadSendFilesActionUnavailableLabel }.Join();

        /// <summary>
        /// While loading, the name is built from the title, the action label and the loading text,
        /// whatever the availability.
        /// </summary>
        public override string SecondaryLoadingAccessibilityName =>
            new List<string>(){ Title, Res.HomeUploadSendFilesActionLabel, Res.Loading }.Join();
        
        /// <summary>
        /// The tile stacks a small item and a secondary action tile, so its height is the sum of
        /// the two config heights.
        /// </summary>
        public override double ItemHeight => ConstantsConfig.SmallItemHeight + ConstantsConfig.BigItemSecondaryTileHeight;

        public override bool IsVisibleSecondaryAction => true;
        public override string SecondaryActionText =>  (Vm.IsSecondaryServiceAvailable && Vm.IsSecondaryServiceOpen) 
                                                            ? Res.HomeUploadSendFilesActionLabel : Res.HomeUploadSendFilesActionUnavailableLabel;

        /// <summary>
        /// The enabled and disabled icons both use a 21 by 27 size, so switching between them keeps
        /// the same footprint.
        /// </summary>
        public override string SecondaryActionIcon => "home_upload_file_tablet.png";
        public override double SecondaryActionIconWidthRequest => 21;
        public override double SecondaryActionIconHeightRequest => 27;

        /// <summary>
        /// The secondary action never shows a notification: no icon and zero width and height.
        /// </summary>
        public override string SecondaryActionNotifIcon => null;
        public override double SecondaryActionNotifIconWidthRequest => 0;
        public override double SecondaryActionNotifIconHeightRequest => 0;

        public override string DisabledSecondaryActionIcon => "home_upload_file_disabled_tablet.png";
        public override double DisabledSecondaryActionIconWidthRequest => 21;
        public override double DisabledSecondaryActionIconHeightRequest => 27;

    }
}
