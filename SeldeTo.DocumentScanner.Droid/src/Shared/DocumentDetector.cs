using Emgu.CV;
using Emgu.CV.Structure;
using Emgu.CV.Util;
using SeldeTo.DocumentScanner.Shared.Extensions;
using System;
using System.Drawing;

namespace SeldeTo.DocumentScanner.Shared
{
    /// <summary>
    /// Detects whether a quadrangle looks like a document and can be valided.
    /// </summary>
    public class DocumentDetector : IDocumentDetector
    {
        #region Constants

        /// <summary>
        /// Tolerance in terms of contour position variation between two unmatching frames.
        /// </summary>
        private const double POSITION_TOLERANCE_RATIO = .15;

        /// <summary>
        /// Minimum area of the source image that the contour must fill.
        /// </summary>
        private const double MIN_AREA_RATIO = .3;

        /// <summary>
        /// Define the mandatory time to check a contour before validating it (in millisecond).
        /// </summary>
        private const int CHECKING_MINIMUM_TIME = 2000;

        /// <summary>
        /// Tolerate [IGNORED_FRAME_TOLERANCE] ignored frame.
        /// </summary>
        private const int IGNORED_FRAME_TOLERANCE = 5;

        #endregion

        #region Fields

        /// <summary>
        /// Status field.
        /// </summary>
        private DocumentDetectorStatus _status;

        /// <summary>
        /// Store the center of the contour being checked.
        /// </summary>
        private PointF _lastContourCenter;

        /// <summary>
        /// Store the time of the contour checking start.
        /// </summary>
        private DateTime _lastCheckingStartTime;

        private int nbFrameIgnored;

        #endregion

        #region Public properties

        /// <summary>
        /// Detection process status.
        /// </summary>
        public DocumentDetectorStatus Status
        {
            get => _status;
            // Raises StatusChanged only on an actual change, so repeated assignments of the same
            // status are silent.
            private set
            {
                if (_status != value)
                {
                    _status = value;
                    OnStatusChanged();
                }
            }
        }

        #endregion

        #region Events

        public event EventHandler<DocumentDetectorStatusChangedEventArgs> StatusChanged;

        #endregion

        #region Constructors

        public DocumentDetector()
        {
            Reset();
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Permit to verify a detected quadrangle.
        /// </summary>
        /// <param name="contourPoints">detected quadrangle points.</param>
        /// <param name="image">detected image, optional as it is only used for geometry checks if supplied.</param>
        public void ValidateContour(Point[] contourPoints, Mat image = null)
        {
            if (contourPoints == null)
            {
                // A run of 5 misses resets the state to waiting, but the stored centre and timer
                // are kept; Reset is what clears them.
                nbFrameIgnored++;
                if (IGNORED_FRAME_TOLERANCE <= nbFrameIgnored)
                {
                    Status = DocumentDetectorStatus.WaitingForDocument;
                    nbFrameIgnored = 0;
                }
                return;
            }
            else
            {
                // Any detected contour restarts the miss count, so misses must be consecutive to
                // count.
                nbFrameIgnored = 0;
            }

            VectorOfPoint contour = new VectorOfPoint(contourPoints);

            MCvMoments Moment = CvInvoke.Moments(contour);

            // M00 is the contour area; a zero-area contour gives infinite or NaN coordinates, and
            // then the position check fails.
            var contourCenter = new PointF(Convert.ToSingle(Moment.M10 / Moment.M00), Convert.ToSingle(Moment.M01 / Moment.M00));

            // States only step one level per frame. Getting to DocumentChecked takes a received
            // frame, a matching frame that starts the timer, and matches for at least 2 seconds
            // after that.
            switch (Status)
            {
                case DocumentDetectorStatus.WaitingForDocument:
                    // Tell the document detector that a document have been received.
                    _lastContourCenter = contourCenter;
                    Status = DocumentDetectorStatus.DocumentReceived;
                    break;
                case DocumentDetectorStatus.DocumentReceived:
                    // If the supplied contour still matches, start checking it, else reset.
                    if (CheckGeometry(contour, contourCenter, image))
                    {
                        Status = DocumentDetectorStatus.CheckingDocument;
                        _lastCheckingStartTime = DateTime.Now;
                    }
                    else
                    {
                        Status = DocumentDetectorStatus.WaitingForDocument;
                    }
                    break;
                case DocumentDetectorStatus.CheckingDocument:
                    // If the supplied contour still matches and the process lasted long enough, validate it.
                    if (CheckGeometry(contour, contourCenter, image))
                    {
                        if (CheckingTimeEnded())
                        {
                            Status = DocumentDetectorStatus.DocumentChecked;
                        }
                    }
                    else
                    {
                        // A mismatch while checking drops back one state, and the next matching
                        // frame restarts the 2-second timer.
                        Status = DocumentDetectorStatus.DocumentReceived;
                    }
                    break;
                case DocumentDetectorStatus.DocumentChecked:
                    // If the supplied contour does not match anymore, reset checking process.
                    if (!CheckGeometry(contour, contourCenter, image))
                    {
                        // Losing the match after validation goes back to checking without
                        // restarting the timer, so a later match validates again straight away.
                        Status = DocumentDetectorStatus.CheckingDocument;
                    }
                    break;
            }
        }

        /// <summary>
        /// Reset the checking process.
        /// </summary>
        public void Reset()
        {
            // Resetting the fields alone raises no event; the Status setter fires StatusChanged
            // only if the status was not already waiting.
            _lastContourCenter = default(PointF);
            _lastCheckingStartTime = default(DateTime);
            Status = DocumentDetectorStatus.WaitingForDocument;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Checks geometric location and dimensions of the supplied contour and image.
        /// </summary>
        /// <param name="contour">the detected contour.</param>
        /// <param name="contourCenter">the detected contour's center.</param>
        /// <param name="image">detected image, optional as it is only used for geometry checks if supplied.</param>
        /// <returns>true if the contour passes geometry checks</returns>
        private bool CheckGeometry(VectorOfPoint contour, PointF contourCenter, Mat image)
        {
            // With no image both checks pass, so validation then depends only on the state
            // sequence and timing.
            return CheckCenterPosition(contourCenter, image) && CheckMinArea(contour, image);
        }

        /// <summary>
        /// Checks the geometric variation of the contour center between two frames.
        /// </summary>
        /// <param name="centerPoint">the detected contour.</param>
        /// <param name="image">detected image.</param>
        /// <returns>true if the variation is lower than POSITION_TOLERANCE_RATIO of the image diagonal</returns>
        private bool CheckCenterPosition(PointF centerPoint, Mat image)
        {
            bool res = true;

            if (image != null)
            {
                var diag = image.Size.Diagonal();
                var variation = _lastContourCenter.Distance(centerPoint);

                // A zero-size image always fails instead of dividing by zero.
                res = (diag > 0) && (variation / diag <= POSITION_TOLERANCE_RATIO);
            }

            return res;
        }

        /// <summary>
        /// Checks if the given contour is large enough compared to the image's total area.
        /// </summary>
        /// <param name="contour">the detected contour.</param>
        /// <param name="image">detected image.</param>
        /// <returns>true if the contour's area is greater than MIN_AREA_RATIO of the image's total area</returns>
        private bool CheckMinArea(VectorOfPoint contour, Mat image)
        {
            bool res = true;

            if (image != null)
            {
                double area = CvInvoke.ContourArea(contour);
                // Multiplying by 1.0 moves the product to double before the division.
                double totalArea = image.Size.Height * image.Size.Width * (1.0);
                double areaRatio = area / totalArea;

                res = areaRatio >= MIN_AREA_RATIO;
            }

            return res;
        }

        /// <summary>
        /// Checks the time to check a contour before validating it.
        /// </summary>
        /// <returns>true if the processing time is greater than CHECKING_MINIMUM_TIME</returns>
        private bool CheckingTimeEnded()
        {
            return (DateTime.Now - _lastCheckingStartTime).TotalMilliseconds >= CHECKING_MINIMUM_TIME;
        }

        /// <summary>
        /// Permit to invoke the status changed event with the current status as parameter.
        /// </summary>
        private void OnStatusChanged()
        {
            StatusChanged?.Invoke(this, new DocumentDetectorStatusChangedEventArgs(Status));
        }

        #endregion
    }
}
