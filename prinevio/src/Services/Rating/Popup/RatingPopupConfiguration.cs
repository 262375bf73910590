/*
 * Supplies the rating popup's style key and texts, each read from the app's localized resources
 * once, when an instance is created.
 */
using static prinevio.Sources.Res.AppResources;

using prinevio.Sources.Res;
using SeldeTo.Rating.Services.Message.Popup.Configuration;

using Device = Xamarin.Forms.Device;

namespace prinevio.Sources.Services.Rating.Popup {
    public class RatingPopupConfiguration : IRatingPopupConfiguration
    {
        public string PopupStyle { get; } = "RatingPopupCustomTheme";

        public string PopupTitle { get; } = RatingPopupTitle;

        public string PopupMessage { get; } = RatingPopupMessage;

        public string PopupOkButton { get; } = RatingPopupOkButton;

        public string PopupCommentButton { get; } = RatingPopupGiveOpinionButton;

        public string PopupCancelButton { get; } = RatingPopupCancelButton;

        /// <summary>
        /// The AppResources prefix is needed because this property has the same name as the
        /// resource it copies, so the bare name would refer to the property itself.
        /// </summary>
        public string GiveOpinionMailComposerContact { get; } = AppResources.GiveOpinionMailComposerContact;

        /// <summary>
        /// The subject is fixed at construction: Android gets its own resource string, and every
        /// other platform reported by Device.OS gets the iOS one.
        /// </summary>
        public string GiveOpinionMailComposerSubject { get; } = Device.OS == Xamarin.Forms.TargetPlatform.Android ? GiveOpinionMailComposerSubjectAndroid : GiveOpinionMailComposerSubjectIOS;

        public string GiveOpinionMailComposerBodyFormat { get; } = AppResources.GiveOpinionMailComposerBodyFormat;

        public string GiveOpinionMailComposerBodyAppName { get; } = InformationPageGiveYourFeedbackApplicationName;
    }
}
