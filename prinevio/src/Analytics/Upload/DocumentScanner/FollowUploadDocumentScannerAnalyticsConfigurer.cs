/*
 * Turns document-scanner tracker notifications into two analytics events: one when the user leaves
 * the capture screen by taking a photo or closing it, and one when they leave the preview by
 * confirming or retaking. All timing comes from the injected clock. Starting capture stamps the
 * enter time, the capture event stamps the exit time, and the preview event measures from that
 * exit time to now. The processing start and stop handlers store timestamps, the crop flag and the
 * error message in fields. The preview event reads those fields, so the expected order is start
 * capture, picture taken or close, processing start and stop, then confirm or retake.
 */
using NodaTime;
using SeldeTo.Analytics.Providers.FollowAnalytics;
using System;
using System.Globalization;

namespace prinevio.Sources.Analytics.Upload.DocumentScanner
{
    public class FollowUploadDocumentScannerAnalyticsConfigurer : BaseFollowAnalyticsConfigurer
    {
        public const string EVT_TAKING_PICTURE = "Upload Photo Prise";
        public const string EVT_PREVIEW_PICTURE = "Upload Photo Confirmation";

        const string TAKING_TYPE_ATTRIBUTE = "Type prise";

        /// <summary>
        /// Every timestamp in this class is read from this clock.
        /// </summary>
        private readonly IClock _clock;

        /// <summary>
        /// Until a handler stamps them, these hold NodaTime's default Instant, the Unix epoch, and
        /// an elapsed time measured against an unset field starts from that default.
        /// </summary>
        private Instant _takingPictureEnterTime;
        private Instant _takingPictureExitTime;
        private Instant _processingStartTime;
        private Instant _processingStopTime;
        /// <summary>
        /// Both fields carry the last processing result into the next preview event. Reset clears
        /// them but leaves the processing timestamps as they are.
        /// </summary>
        private bool _isCropped;
        private string _errorMessage;

        public FollowUploadDocumentScannerAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics, IClock clock) : base(followAnalytics)
        {
            _clock = clock;
        }

        public override void Initialize()
        {
            base.Initialize();

            // Entry to the capture screen is registered as a screen, and it only starts the
            // capture timer; nothing is tagged at that moment.
            FollowAnalytics.RegisterScreen("DocumentScannerTracker.StartTakingPictures", HandleStartTakingPictures);

            FollowAnalytics.RegisterEvent("DocumentScannerTracker.CancelingTakingPictures", HandleCancelingTakingPictures);
            FollowAnalytics.RegisterEvent<bool>("DocumentScannerTracker.PictureTaken", HandlePictureTaken);

            // The two preview handlers take isTakeAutomatically first and isOptimized second.
            FollowAnalytics.RegisterEvent<bool, bool>("DocumentScannerTracker.CancelPicturePreview", HandleCancelPicturePreview);
            FollowAnalytics.RegisterEvent<bool, bool>("DocumentScannerTracker.ConfirmPicturePreview", HandleConfirmPicturePreview);
            FollowAnalytics.RegisterEvent<bool, string>("DocumentScannerTracker.StopProcessingPicture", HandleStopProcessingPicture);
            FollowAnalytics.RegisterEvent("DocumentScannerTracker.StartProcessingPicture", HandleStartProcessingPicture);
        }

        private void HandleStartTakingPictures()
        {
            _takingPictureEnterTime = _clock.GetCurrentInstant();
        }

        private void HandlePictureTaken(bool isTakeAutomatically)
        {
            SendTakePictureEvent(outputAction: "Prise photo", isTakeAutomatically: isTakeAutomatically);
        }

        private void HandleCancelingTakingPictures()
        {
            SendTakePictureEvent(outputAction: "Fermer");
        }

        /// <summary>
        /// The take type is null when the user closes the screen. For example, closing gives
        /// ExitAction "Fermer" and type "N/A", while an automatic capture gives "Prise photo" and
        /// "automatique".
        /// </summary>
        private void SendTakePictureEvent(string outputAction, bool? isTakeAutomatically = null)
        {
            // This exit time is stored in a field because the preview event later measures its own
            // elapsed time from it.
            _takingPictureExitTime = _clock.GetCurrentInstant();

            var evt = new FollowAnalyticsEvent(EVT_TAKING_PICTURE)
            {
                ExitAction = outputAction,
                Elapsed = GetElapsedTime(_takingPictureEnterTime, _takingPictureExitTime)
            };

            if (isTakeAutomatically != null)
                evt[TAKING_TYPE_ATTRIBUTE] = isTakeAutomatically.Value ? "automatique" : "manuel";
            else
                evt[TAKING_TYPE_ATTRIBUTE] = "N/A";

            FollowAnalytics.TagEvent(evt);
        }

        private void HandleStartProcessingPicture()
        {
            _processingStartTime = _clock.GetCurrentInstant();
        }

        private void HandleStopProcessingPicture(bool isCropped, string errorMessage)
        {
            _processingStopTime = _clock.GetCurrentInstant();

            _isCropped = isCropped;
            _errorMessage = errorMessage;
        }

        private void HandleConfirmPicturePreview(bool isTakeAutomatically, bool isOptimized)
        {
            SendPreviewPictureEvent("Confirmer", isTakeAutomatically, isOptimized);
        }

        private void HandleCancelPicturePreview(bool isTakeAutomatically, bool isOptimized)
        {
            SendPreviewPictureEvent("Reprendre", isTakeAutomatically, isOptimized);
        }

        /// <summary>
        /// The processing time is formatted in seconds with "0.#" and the invariant culture, so
        /// 2.46 s becomes "2.5" and 3.0 s becomes "3", always with a dot.
        /// </summary>
        private void SendPreviewPictureEvent(string outputAction, bool isTakeAutomatically, bool isOptimized)
        {
            var evt = new FollowAnalyticsEvent(EVT_PREVIEW_PICTURE)
            {
                ExitAction = outputAction,
                Elapsed = GetElapsedTime(_takingPictureExitTime, _clock.GetCurrentInstant()),
                ["Temps passé améliorations"] = GetElapsedTime(_processingStartTime, _processingStopTime).TotalSeconds.ToString("0.#", CultureInfo.InvariantCulture),
                [TAKING_TYPE_ATTRIBUTE] = isTakeAutomatically ? "automatique" : "manuel",
                ["Type photo"] = isOptimized ? "améliorée" : "normale",
                ["Recadré"] = isOptimized && _isCropped ? "Oui" : "Non",
                ["Message erreur"] = _errorMessage ?? "N/A"
            };

            FollowAnalytics.TagEvent(evt);

            // Reset runs after tagging, so a later preview with no new processing reports "Non"
            // and "N/A" and does not repeat the previous result.
            Reset();
        }

        /// <summary>
        /// The stop instant minus the start instant, converted to a TimeSpan. It is negative if
        /// stop comes before start.
        /// </summary>
        TimeSpan GetElapsedTime(Instant startTime, Instant stopTime)
        {
            return (stopTime - startTime).ToTimeSpan();
        }

        private void Reset()
        {
            _errorMessage = null;
            _isCropped = false;
        }
    }
}
