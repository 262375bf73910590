/*
 * Supplies the labels, icons and accessibility text for the basic upload item. The title and
 * status text are fixed resources, and the icons and sizes come from the constants config. The
 * notification icon, its size and the extra accessibility label appear only while the view model
 * reports a document with a new status.
 */
using prinevio.Sources.Pages.Home.MenuItems.Components.ViewDelegates;
using prinevio.Sources.Pages.Home.MenuItems.Configs;
using prinevio.Sources.Pages.Home.MenuItems.LabelConverter;
using prinevio.Sources.Utils.Accessibility;
using System.Collections.Generic;
using System.Linq;

namespace prinevio.Sources.Pages.Home.MenuItems.Upload.ViewDelegates
{
    using Res = prinevio.Sources.Res.AppResources;

    public class HomeUploadMenuItemBasicViewDelegate : HomeMenuBasicItemViewDelegate<HomeUploadMenuItemViewModel>
    {
        public override string Title => Res.HomeUploadTitleLabel;

        public HomeUploadMenuItemBasicViewDelegate(HomeUploadMenuItemViewModel vm, HomeDefaultUiConstantsConfig constants, IHomeMenuItemLabelConverter labelConverter)
                           : base(vm, constants, labelConverter) 
        {
        }

        public override void UpdateStatusText()
        {
            StatusText = Res.HomeUploadActionLabel;
            // The status text is always the upload action label, drawn in the style used for
            // status texts that carry an action.
            StatusTextStyle = ConstantsConfig.StatusTextWithActionStyle;
        }

        /// <summary>
        /// The notification label is added to the base name only when a document has a new status;
        /// otherwise the second entry is null.
        /// </summary>
        public override string AccessibilityName =>
            new List<string>() { base.AccessibilityName,
                                (Vm.HasDocumentWithNewStatus) ? Res.HomeUploadNotifAccessibilityLabel : null
                }.Join();

        public override string Icon => ConstantsConfig.UploadIcon;
        public override double IconWidthRequest => ConstantsConfig.UploadIconWidth;
        public override double IconHeightRequest => ConstantsConfig.UploadIconHeight;
        public override string DisabledIcon => ConstantsConfig.UploadDisabledIcon;

        /// <summary>
        /// With no new status the notification icon is null and its width and height are 0.
        /// </summary>
        public override string NotifIcon => (!Vm.HasDocumentWithNewStatus) ? null : ConstantsConfig.UploadNotificationIcon;
        public override double NotifIconWidthRequest => (!Vm.HasDocumentWithNewStatus) ? 0 : ConstantsConfig.UploadNotificationIconWidth;
        public override double NotifIconHeightRequest => (!Vm.HasDocumentWithNewStatus) ? 0 : ConstantsConfig.UploadNotificationIconHeight;
    }
}
