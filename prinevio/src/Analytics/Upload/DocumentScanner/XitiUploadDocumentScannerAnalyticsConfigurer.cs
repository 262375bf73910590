/*
 * Maps document-scanner tracker notifications to AT Internet screen and action tags, with no state
 * kept between calls. The screen names and action tags are static values built from the path
 * "Mes_justificatifs", "Envoyer_justificatif" and a screen segment, with a label added for
 * actions. Click or Navigation sets the kind of each action. The constructor registers everything
 * at once. Events without a payload map straight to a fixed tag, and events with a payload choose
 * their tag from the argument.
 */
using prinevio.Sources.Analytics.Constants;
using SeldeTo.Analytics.Providers.AtInternet;
using SeldeTo.DocumentScanner.Components;

namespace prinevio.Sources.Analytics.Upload.DocumentScanner
{
    public class XitiUploadDocumentScannerAnalyticsConfigurer
    {
        private readonly IAtInternetFacade _facade;

        /// <summary>
        /// The two helper methods below repeat these same path segments. If a screen segment
        /// changes here, the matching helper must change too, or the actions will be filed under a
        /// different screen.
        /// </summary>
        internal static readonly string TAKING_PICTURE = Screens.Name("Mes_justificatifs", "Envoyer_justificatif", "Photo_capture");
        internal static readonly string PREVIEW_PICTURE = Screens.Name("Mes_justificatifs", "Envoyer_justificatif", "Photo_previsu");

        #region Events
        /// <summary>
        /// These static fields call static helper methods, so they do not depend on the order of
        /// field initialization.
        /// </summary>
        internal static readonly ActionTag CLIC_TAKE_PHOTO_FLASH = TakingPictureTag("Flash").Click();
        internal static readonly ActionTag CLIC_TAKE_PHOTO_CLOSE = TakingPictureTag("Fermer").Navigation();
        internal static readonly ActionTag CLIC_TAKE_PHOTO_AUTO = TakingPictureTag("Prendre_photo_auto").Navigation();
        internal static readonly ActionTag CLIC_TAKE_PHOTO_MANUAL = TakingPictureTag("Prendre_photo_manuel").Navigation();
        internal static readonly ActionTag CLIC_TAKE_PHOTO_AUTO_CAPTURE = TakingPictureTag("Capture_auto").Click();
        internal static readonly ActionTag CLIC_TAKE_PHOTO_MANUAL_CAPTURE = TakingPictureTag("Capture_manuelle").Click();

        internal static readonly ActionTag CLIC_PREVIEW_AUTO_PROCESSING = PreviewPictureTag("Activer_amelioration").Click();
        internal static readonly ActionTag CLIC_PREVIEW_RESTORE = PreviewPictureTag("Desctiver_amelioration").Click();
        internal static readonly ActionTag CLIC_PREVIEW_CANCEL = PreviewPictureTag("Reprendre").Navigation();
        internal static readonly ActionTag CLIC_PREVIEW_CONFIRM = PreviewPictureTag("Valider").Navigation();

        static Tags TakingPictureTag(string label) => Tags.Name("Mes_justificatifs", "Envoyer_justificatif", "Photo_capture", label);
        static Tags PreviewPictureTag(string label) => Tags.Name("Mes_justificatifs", "Envoyer_justificatif", "Photo_previsu", label);
        #endregion

        public XitiUploadDocumentScannerAnalyticsConfigurer(IAtInternetFacade facade)
        {
            _facade = facade;
            // Registration happens inside the constructor, so callers have no separate Initialize
            // step.
            Initialize();
        }

        private void Initialize()
        {
            _facade.RegisterScreen("DocumentScannerTracker.StartTakingPictures", TAKING_PICTURE);
            _facade.RegisterScreen("DocumentScannerTracker.StartPreviewPicture", PREVIEW_PICTURE);
            _facade.RegisterEvent<bool>("DocumentScannerTracker.PictureTaken", HandlePictureTaken);
            _facade.RegisterEvent("DocumentScannerTracker.CancelingTakingPictures", CLIC_TAKE_PHOTO_CLOSE);
            _facade.RegisterEvent("DocumentScannerTracker.FlashChanged", CLIC_TAKE_PHOTO_FLASH);
            _facade.RegisterEvent<CameraCaptureMode>("DocumentScannerTracker.CaptureModeChanged", HandleCaptureModeChanged);
            _facade.RegisterEvent<ImageProcessingMode>("DocumentScannerTracker.ProcessingModeChanged", HandleProcessingModeChanged);
            _facade.RegisterEvent("DocumentScannerTracker.CancelPicturePreview", CLIC_PREVIEW_CANCEL);
            _facade.RegisterEvent("DocumentScannerTracker.ConfirmPicturePreview", CLIC_PREVIEW_CONFIRM);
            _facade.RegisterEvent<bool, string>("DocumentScannerTracker.StopProcessingPicture", HandleStopProcessingPicture);
        }

        /// <summary>
        /// isCropped is ignored here. A non-null error message becomes the label of a preview click
        /// tag sent with the error sub-site id, and a null message sends nothing.
        /// </summary>
        private void HandleStopProcessingPicture(bool isCropped, string errorMessage)
        {
            if (errorMessage != null)
                _facade.TagAction(PreviewPictureTag(errorMessage).Click(), XitiConstants.XITI_PAGES_ERREURS_SUB_SITE_ID);
        }

        /// <summary>
        /// Any processing mode other than Auto is tagged as turning the enhancement off.
        /// </summary>
        private void HandleProcessingModeChanged(ImageProcessingMode mode)
        {
            if (mode == ImageProcessingMode.Auto)
                _facade.TagAction(CLIC_PREVIEW_AUTO_PROCESSING);
            else
                _facade.TagAction(CLIC_PREVIEW_RESTORE);
        }

        /// <summary>
        /// Any capture mode other than Auto is tagged as manual capture.
        /// </summary>
        private void HandleCaptureModeChanged(CameraCaptureMode mode)
        {
            if (mode == CameraCaptureMode.Auto)
                _facade.TagAction(CLIC_TAKE_PHOTO_AUTO_CAPTURE);
            else
                _facade.TagAction(CLIC_TAKE_PHOTO_MANUAL_CAPTURE);
        }

        /// <summary>
        /// Unlike the other handlers, this one is internal, so it can be called outside the
        /// registration as well.
        /// </summary>
        internal void HandlePictureTaken(bool isTakeAutomaticaly)
        {
            if (isTakeAutomaticaly)
                _facade.TagAction(CLIC_TAKE_PHOTO_AUTO);
            else
                _facade.TagAction(CLIC_TAKE_PHOTO_MANUAL);
        }
    }
}
