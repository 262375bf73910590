using Emgu.CV;
using Emgu.CV.CvEnum;
using Emgu.CV.Structure;
using SeldeTo.DocumentScanner.Shared.Extensions;
using System;
using System.Drawing;
using System.Linq;

namespace SeldeTo.DocumentScanner.Shared
{
    /// <summary>
    /// Outcome of DocumentProcessor.Process. Image is always set; on failure it is the input Mat
    /// and ErrorMessage holds the exception message.
    /// </summary>
    public class DocumentProcessorResult
    {
        public Mat Image { get; private set; }

        public bool IsCropped { get; private set; }

        public string ErrorMessage { get; private set; }

        public DocumentProcessorResult(Mat image, bool isCropped, string errorMessage)
        {
            Image = image;
            IsCropped = isCropped;
            ErrorMessage = errorMessage;
        }
    }

    /// <summary>
    /// Permit to extract and enhance a document in an image that constitute the next step after its detection.
    /// </summary>
    public class DocumentProcessor : IDocumentProcessor
    {
        private readonly EdgeDetector _edgeDetector;

        public DocumentProcessor()
        {
            _edgeDetector = new EdgeDetector();
        }

        /// <summary>
        /// Extracts and process a document in an image.
        /// </summary>
        /// <param name="img">image in which a document was detected.</param>
        /// <returns>a <see cref="DocumentProcessorResult"/> with the cropped image and a boolean value indicating if the document was detected successfully.</returns>
        public DocumentProcessorResult Process(Mat img)
        {
            string errorMessage = null;
            bool isCropped = false;
            // Falls back to the input so that when no contour is found the whole frame is still
            // binarized.
            Mat resImg = img;

            try
            {
                // Generate contour points
                Point[] contourPoints = _edgeDetector.FindTopContour(img);

                // A null contour is not an error: the uncropped frame goes on to Binarize and
                // IsCropped stays false.
                if (contourPoints != null)
                {
                    // Crops and return a quadrangle matrix
                    resImg = Warp(img, contourPoints);
                    isCropped = !ReferenceEquals(resImg, img);
                }

                // Binarize the resulting matrix
                resImg = Binarize(ReferenceEquals(resImg, img) ? img.Clone() : resImg);
            }
            catch (System.Exception e)
            {
                errorMessage = e.Message;
                // Binarize only receives a copy or a warped Mat, so the input Mat is still intact
                // here.
                resImg = img;
                isCropped = false;
            }

            return new DocumentProcessorResult(resImg, isCropped, errorMessage);
        }

        /// <summary>
        /// Filter a <see cref="Mat"/> to enhance its layout and return
        /// a binarized matrix
        /// </summary>
        /// <param name="img"><see cref="Mat"/> to filter</param>
        /// <returns>binarized <see cref="Mat"/></returns>
        private Mat Binarize(Mat img)
        {
            // Only dilated and normalized are allocated here; the colour conversion writes over
            // the caller's Mat.
            Mat dilated = new Mat(img.Size, DepthType.Cv8U, 1);
            Mat normalized = new Mat(img.Size, DepthType.Cv8U, 1);

            // Kernels
            Mat onesMatrix = Mat.Ones(5, 5, DepthType.Cv8U, 1);
            Point anchor = new Point(-1, -1);

            // In-place conversion assumes a 3-channel BGR input; a single-channel Mat would make
            // CvtColor throw, which Process catches.
            CvInvoke.CvtColor(img, img, ColorConversion.Bgr2Gray);

            // Inverts mostly dark images so the paper is light and the text dark before the
            // background estimate below.
            if (CvInvoke.Mean(img).V0 < 127)
            {
                CvInvoke.BitwiseNot(img, img);
            }

            // Two erosions remove the dark text strokes and fifty dilations with the 5x5 kernel
            // spread the light paper, leaving an estimate of background brightness.
            CvInvoke.Erode(img, dilated, onesMatrix, anchor, 2, BorderType.Constant, CvInvoke.MorphologyDefaultBorderValue);
            CvInvoke.Dilate(dilated, dilated, onesMatrix, anchor, 50, BorderType.Constant, CvInvoke.MorphologyDefaultBorderValue);
            // Computes background minus image plus 1, saturated to 0..255, so flat paper goes near
            // zero and ink stays high; the inversion below turns this into dark text on white.
            CvInvoke.AddWeighted(img, -1, dilated, 1, 1, normalized);
            CvInvoke.BitwiseNot(normalized, normalized);

            dilated.Dispose();
            // The input is consumed here; callers must not use the Mat they passed in after this
            // returns.
            img.Dispose();

            return normalized;
        }

        /// <summary>
        /// Provides a warp transformation that correct the given perspective
        /// </summary>
        /// <param name="img"><see cref="Mat"/> on which perspective will be corrected</param>
        /// <param name="corners">Trapeze detected in the <paramref name="img"/></param>
        /// <returns>Warped <see cref="Mat"/></returns>
        private Mat Warp(Mat img, Point[] corners)
        {
            //With current imageanalysis we might encounter messed corner order whether we are using
            //corners or contour.  The following steps will troubleshoot that issue
            var TLs = corners.OrderBy(p => p.Y).Take(2).OrderBy(p => p.X).Select(p => p.ToPointF()).ToArray();
            // The two highest points give the top edge and the two lowest give the bottom edge,
            // each sorted by X; this assumes exactly four corners, and fewer than four makes the
            // indexing below throw.
            var BLs = corners.OrderByDescending(p => p.Y).Take(2).OrderBy(p => p.X).Select(p => p.ToPointF()).ToArray();

            var TL = TLs[0];
            var TR = TLs[1];
            var BL = BLs[0];
            var BR = BLs[1];

            //calculates the bigger distance between verticals points
            int widthA = (int)Math.Max(TR.Distance(BR), TL.Distance(BL));

            //uses it as the future height of the image
            int heightA = widthA;

            //calculates the image ratio according to the picture perspective
            int widthB = (int)(CalculateRealAspectRatio(img, TL, TR, BL, BR) * widthA);

            PointF[] pointsOrigin = null;
            PointF[] pointsDestination = null;


            if (heightA > 0 && widthB > 0)
            {
                pointsOrigin = new PointF[] { TL, TR, BR, BL };
                // Corner order TL, TR, BR, BL must match pointsOrigin one for one, otherwise the
                // output is mirrored or twisted.
                pointsDestination = new PointF[] { new PointF(0, 0), new PointF(widthB - 1, 0), new PointF(widthB - 1, heightA - 1), new PointF(0, heightA - 1) };
            }
            else
            {
                // Degenerate size: the uncropped image comes back, and Process reports IsCropped
                // as false.
                return img;
            }

            //calculates the transformation matrix from the initial points and the destination points
            using (Mat transformation = CvInvoke.GetPerspectiveTransform(pointsOrigin, pointsDestination))
            {
                //applique la matrice de transformation pour modifier le perspective de l'image
                Mat res = new Mat();
                // Height is the longer vertical side and width is height times the recovered
                // ratio. For example, sides of 800 and 760 with a ratio of 0.7 give an output of
                // 560 by 800.
                Size size = new Size(widthB, heightA);
                CvInvoke.WarpPerspective(img, res, transformation, size, Inter.Linear);

                return res;
            }
        }

        /// <summary>
        /// Calculates the image ratio according to the given coordinates
        /// </summary>
        /// <param name="img">source image</param>
        /// <param name="tl">coordinate of top left point</param>
        /// <param name="tr">coordinate of top right point</param>
        /// <param name="bl">coordinate of bottom left point</param>
        /// <param name="br">coordinate of bottom right point</param>
        /// <returns>The aspect ratio according to the given position</returns>
        public float CalculateRealAspectRatio(Mat img, PointF tl, PointF tr, PointF bl, PointF br)
        {
            //calculates the image center
            double f = img.Cols / 2.0;
            // Coordinates are taken relative to the image centre, which is treated as the
            // principal point.
            double Fi = img.Rows / 2.0;

            //calculates the coordinates according to the image center
            double x1 = tl.X - f;
            double y1 = tl.Y - Fi;

            double x2 = tr.X - f;
            double y2 = tr.Y - Fi;

            double x3 = bl.X - f;
            double y3 = bl.Y - Fi;

            double x4 = br.X - f;
            double y4 = br.Y - Fi;

            //calculates ni and mi
            double ni = ((y1 - y4) * x3 - (x1 - x4) * y3 + x1 * y4 - y1 * x4) / ((y2 - y4) * x3 - (x2 - x4) * y3 + x2 * y4 - y2 * x4);
            double mi = ((y1 - y4) * x2 - (x1 - x4) * y2 + x1 * y4 - y1 * x4) / ((y3 - y4) * x2 - (x3 - x4) * y2 + x3 * y4 - y3 * x4);

            // Squared focal length recovered from the vanishing geometry; it is negative or NaN
            // for some corner sets, in which case Ratio becomes NaN.
            double focali = -((mi * y3 - y1) * (ni * y2 - y1) + (mi * x3 - x1) * (ni * x2 - x1)) / ((mi - 1) * (ni - 1));
            double Ratio = Math.Sqrt((Math.Pow(ni - 1, 2) + Math.Pow(ni * y2 - y1, 2) / focali + Math.Pow(ni * x2 - x1, 2) / focali) / (Math.Pow(mi - 1, 2) + Math.Pow(mi * y3 - y1, 2) / focali + Math.Pow(mi * x3 - x1, 2) / focali));

            // Checks if the system is degenerate
            if (Math.Abs(ni - 1) < double.Epsilon && Math.Abs(mi - 1) < double.Epsilon)
            {
                Ratio = Math.Sqrt((Math.Pow(y2 - y1, 2) + Math.Pow(x2 - x1, 2)) / (Math.Pow(y3 - y1, 2) + Math.Pow(x3 - x1, 2)));
            }

            // Returns width over height. A NaN here makes the int cast give an unusable width, so
            // the caller's positivity check is the only guard.
            return (float)Ratio;
        }
    }
}
