using Emgu.CV;
using Emgu.CV.Util;
using SeldeTo.DocumentScanner.CV;
using SeldeTo.DocumentScanner.Shared.Extensions;
using SeldeTo.DocumentScanner.Shared.Utils;
using SeldeTo.DocumentScanner.Utils;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Xamarin.Forms;
using Point = System.Drawing.Point;
using Rectangle = Xamarin.Forms.Rectangle;
using Size = System.Drawing.Size;

namespace SeldeTo.DocumentScanner.Shared
{
    /// <summary>
    /// Detects a document's quadrangle using Hough Transform. This is the best aspect found.
    /// </summary>
    public class EdgeDetector : IEdgeDetector, IDisposable
    {

        #region Constants

        /// <summary>
        /// Define the maximum dimension for width or height of the resized image used for contour detection.
        /// </summary>
        private const double RESIZED_MAX_DIMENSION = 500.0;

        /// <summary>
        /// Define the minumum luminance mean value for an image to be considered as too dark.
        /// </summary>
        private const double MINIMUM_GRAYSCALE_MEAN_VALUE = 50.0;

        /// <summary>
        /// Define the filter size of the image normalization using a median blur.
        /// </summary>
        private const int MEDIAN_BLUR_KERNEL_SIZE = 9;

        /// <summary>
        /// Define the custom parameter for Canny edges detection.
        /// </summary>
        private const double CANNY_THRESH = 60.0;

        /// <summary>
        /// Define the custom parameter for Canny edges detection.
        /// </summary>
        private const double CANNY_THRESH_LINKING = 130.0;

        /// <summary>
        /// Define the custom parameter for the Hough Transform.
        /// </summary>
        private const double HOUGH_TRANSFORM_RHO = 1;

        /// <summary>
        /// Define the custom parameter for the Hough Transform.
        /// </summary>
        private const double HOUGH_TRANSFORM_THETA = Math.PI / 180;

        /// <summary>
        /// Define the custom parameter for the Hough Transform.
        /// </summary>
        private const int HOUGH_TRANSFORM_THRESHOLD = 70;

        /// <summary>
        /// Define the minimum contour area.
        /// </summary>
        private const double MINIMUM_AREA_RATIO = .3;

        /// <summary>
        /// Define the parameter for the contour parameters check (expressed in degree).
        /// </summary>
        private const double TARGET_ANGLE_DEGREES = 90;

        /// <summary>
        /// Define the parameter for the contour parameters check (expressed in degree).
        /// </summary>
        /// <remarks>Maximum distance tolerance from target angle.</remarks>
        private const double ANGLE_TOLERANCE_DEGREES = 20;

        /// <summary>
        /// Define the minimum aspect ratio value suitable for a contour.
        /// </summary>
        private const double MIN_ASPECT_RATIO = 1;

        /// <summary>
        /// Define the maximum aspect ratio value suitable for a contour.
        /// </summary>
        /// <remarks>Calculated based on ISO/IEC 7810 documentation</remarks> 
        private const double MAX_ASPECT_RATIO = 85.60 / 53.98;

        #endregion

        #region Members variables

        /// <summary>
        /// Matrice used for working on an image's luminance.
        /// </summary>
        private Mat _convertedColorMat;

        /// <summary>
        /// Matrice used for working on an image's luminance.
        /// </summary>
        private Mat _grayscaleMat;

        /// <summary>
        /// Resized matrice used for working on an image's luminance.
        /// </summary>
        private Mat _resizedMat;

        /// <summary>
        /// Working buffers are reused across frames and reallocated only when the size changes. One
        /// instance must not be shared between threads.
        /// </summary>
        private readonly HoughLinesUtils _houghLinesUtils = new HoughLinesUtils(maxLinesCounter: 20);
        private bool _disposed = false;

        #endregion

        #region IDisposable implementation

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        // Protected Dispose method
        protected virtual void Dispose(bool disposing)
        {
            // Do not re-dispose
            if (!_disposed)
            {
                _disposed = true;
                if (disposing)
                {
                    if (_convertedColorMat != null)
                    {
                        _convertedColorMat.Dispose();
                        _convertedColorMat = null;
                    }
                    if (_grayscaleMat != null)
                    {
                        _grayscaleMat.Dispose();
                        _grayscaleMat = null;
                    }
                    if (_resizedMat != null)
                    {
                        _resizedMat.Dispose();
                        _resizedMat = null;
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Looks for the largest four-sided quadrangle contour in the given image.
        /// </summary>
        /// <param name="image">image to scan for contours.</param>
        /// <returns>the four points found or null if none was present.</returns>
        public Point[] FindTopContour(Mat image)
        {
            // Isolate luminance channel if other channels are present
            Mat processedImage = image.NumberOfChannels > 1 ? GetImageLuminance(image) : image;

            // Resize image to fit in the predefined area size
            double scale = RESIZED_MAX_DIMENSION / Math.Max(processedImage.Width, processedImage.Height);
            // For example, a 1920x1080 frame gives a scale of about 0.26 and a size of 500x282
            // after rounding up.
            Size size = processedImage.Size.Rescale(scale);

            // Keep only luminance for further processing, as color is not helpful for contour detection
            Mat resizedImage = CreateOrReuseResizedGrayscaleMat(size);

            CvInvoke.Resize(processedImage, resizedImage, size);
            if (IsImageTooDark(resizedImage))
            {
                return null;
            }

            CvInvoke.EqualizeHist(resizedImage, resizedImage);
            CvInvoke.MedianBlur(resizedImage, resizedImage, MEDIAN_BLUR_KERNEL_SIZE);

            // Perform Canny edge detection
            CvInvoke.Canny(resizedImage, resizedImage, CANNY_THRESH, CANNY_THRESH_LINKING, 3, false);

            // Apply Hough Transform
            IEnumerable<HoughLine> houghLines = _houghLinesUtils.FindHoughLines(resizedImage, HOUGH_TRANSFORM_RHO, HOUGH_TRANSFORM_THETA, HOUGH_TRANSFORM_THRESHOLD, 0, 0);

            // Compute the best contours possible
            Xamarin.Forms.Point[] points = FindBestQuadrangle(houghLines, resizedImage.Width, resizedImage.Height);

            // The lines come from the utility's pool and are released only after
            // FindBestQuadrangle has finished with them.
            _houghLinesUtils.Release(houghLines);

            if (points == null)
            {
                return null;
            }
            else
            {
                // Points are mapped back to the input frame by dividing by the scale, and the
                // rounding up adds at most about one resized pixel of error.
                return points.RoundToSystem().Rescale(1 / scale);
            }
        }

        #region Helper methods
        /// <summary>
        /// Creates a new matrice instance if it is null, or update its size if necessary
        /// </summary>
        /// <param name="size">matrice's size</param>
        /// <returns></returns>
        private Mat CreateOrReuseConvertedColorMat(Size size)
        {
            return CreateOrReuseMat(ref _convertedColorMat, size, () => new Mat(size, Emgu.CV.CvEnum.DepthType.Cv8U, 3));
        }

        /// <summary>
        /// Creates a new matrice instance if it is null, or update its size if necessary
        /// </summary>
        /// <param name="size">matrice's size</param>
        /// <returns></returns>
        private Mat CreateOrReuseGrayscaleMat(Size size)
        {
            return CreateOrReuseMat(ref _grayscaleMat, size, () => new Mat(size, Emgu.CV.CvEnum.DepthType.Cv8U, 1));
        }

        /// <summary>
        /// Creates a new matrice instance if it is null, or update its size if necessary
        /// </summary>
        /// <param name="size">matrice's size</param>
        /// <returns></returns>
        private Mat CreateOrReuseResizedGrayscaleMat(Size size)
        {
            return CreateOrReuseMat(ref _resizedMat, size, () => new Mat(size, Emgu.CV.CvEnum.DepthType.Cv8U, 1));
        }

        /// <summary>
        /// Creates a new matrice instance if it is null, or update its size if necessary. Use a factory method for this purpose.
        /// </summary>
        /// <param name="instance">matrice instance</param>
        /// <param name="size">matrice's size</param>
        /// <param name="factory">factory method to create a <see cref="Mat"/></param>
        /// <returns></returns>
        private Mat CreateOrReuseMat(ref Mat instance, Size size, Func<Mat> factory)
        {
            if (instance == null)
            {
                instance = factory();
            }
            else if (size != instance.Size)
            {
                // A size change disposes the old Mat; any reference returned earlier becomes
                // invalid.
                instance.Dispose();
                instance = factory();
            }

            return instance;
        }

        /// <summary>
        /// Says if an image is judged to dark or not by checking if its luminance mean value
        /// is inferior or equal to <see cref="MINIMUM_GRAYSCALE_MEAN_VALUE"/>
        /// </summary>
        /// <param name="image">image to check</param>
        /// <returns>true if the image is too dark, false otherwise</returns>
        private bool IsImageTooDark(Mat image)
        {
            return CvInvoke.Mean(image).V0 <= MINIMUM_GRAYSCALE_MEAN_VALUE;
        }

        /// <summary>
        /// Provides a luminance only version of the given image by the extraction of its Y channel in the YCrCb color space.
        /// </summary>
        /// <param name="image"></param>
        /// <returns></returns>
        private Mat GetImageLuminance(Mat image)
        {
            // Ycrcb retains luminance
            Mat converted = CreateOrReuseConvertedColorMat(image.Size);

            // Bgra2Bgr requires a 4-channel input; a 3-channel BGR frame would make this throw.
            CvInvoke.CvtColor(image, converted, Emgu.CV.CvEnum.ColorConversion.Bgra2Bgr);
            CvInvoke.CvtColor(converted, converted, Emgu.CV.CvEnum.ColorConversion.Bgr2YCrCb);
            Mat result = CreateOrReuseGrayscaleMat(image.Size);

            using (VectorOfMat vector = new VectorOfMat(converted.Split()))
            {
                // Only the Y plane is copied out. The split planes are owned by the vector and
                // disposed with it.
                vector[0].CopyTo(result);
            }

            return result;
        }

        /// <summary>
        /// Find possible corners of a quadrangle from the given Hough lines in an image of size (<paramref name="width"/>, <paramref name="height"/>). /> 
        /// </summary>
        /// <param name="houghLines">Hough lines found in the target image</param>
        /// <param name="width">Image width</param>
        /// <param name="height">Image height</param>
        /// <returns>The top corners found in the target image of size (<paramref name="width"/>, <paramref name="height"/>)</returns>
        private Xamarin.Forms.Point[] FindBestQuadrangle(IEnumerable<HoughLine> houghLines, float width, float height)
        {
            if (houghLines == null || !houghLines.Any())
            {
                return null;
            }

            double minimumArea = width * height * MINIMUM_AREA_RATIO;

            Rectangle bounds = new Rectangle(0, 0, width, height);

            // Bounds used for considering line intersection in a larger area
            // It allows to find intersections located slightly outside the image
            Rectangle largeBounds = new Rectangle(-width / 4, -height / 4, width * 1.5f, height * 1.5f);

            // Only intersections inside the image itself are stored, so every candidate corner
            // lies within the frame.
            IntersectionsDictionary allIntersections = FindValidIntersections(houghLines, bounds);

            // Keys that were treated, will not be used again as a lead key.
            HashSet<HoughLine> processedKeys = new HashSet<HoughLine>();

            // Keys to ignore when looking for intersections in the current loop
            HashSet<HoughLine> ignored = new HashSet<HoughLine>();

            Xamarin.Forms.Point[] bestIntersections = null;

            double bestSurface = 0;

            // Loop through valid intersections and look for the largest active surface
            foreach (var intersectionsFromOrigin in allIntersections)
            {
                HoughLine origin = intersectionsFromOrigin.Key;

                // Candidates are built as origin-line1 and origin-line2 corners, then line2-line3
                // and line1-line3, which gives a closed four-line loop.
                foreach (var pair1 in intersectionsFromOrigin.Value)
                {
                    HoughLine line1 = pair1.Key;

                    if (processedKeys.Contains(line1))
                    {
                        continue;
                    }

                    Xamarin.Forms.Point p1 = pair1.Value;

                    foreach (var pair2 in intersectionsFromOrigin.Value)
                    {
                        HoughLine line2 = pair2.Key;

                        if (line1 == line2
                            || processedKeys.Contains(line2)
                            || ignored.Contains(line2)
                            || line1.HasIntersectionInBounds(line2, largeBounds))
                        {
                            continue;
                        }

                        Xamarin.Forms.Point p2 = pair2.Value;

                        foreach (var pair3 in allIntersections.GetIntersections(line2))
                        {
                            HoughLine line3 = pair3.Key;

                            if (line3 == origin
                                || processedKeys.Contains(line3)
                                || ignored.Contains(line3))
                            {
                                continue;
                            }

                            // line3 must likewise not meet origin, making it the side opposite
                            // origin.
                            if (line3.HasIntersectionInBounds(origin, largeBounds))
                            {
                                continue;
                            }

                            Xamarin.Forms.Point p3 = pair3.Value;

                            Xamarin.Forms.Point? p4 = allIntersections.GetIntersection(line1, line3);

                            if (!p4.HasValue)
                            {
                                continue;
                            }

                            // The order p1, p2, p3, p4 is not a fixed corner order; the caller's
                            // Warp re-sorts the corners by position.
                            var points = new[] { p1, p2, p3, p4.Value };

                            double surface;

                            using (VectorOfPointF testVecOfPts = new VectorOfPointF(points.ToPointF()))
                            {
                                surface = CvInvoke.ContourArea(testVecOfPts, false);
                            }

                            // Among candidates whose area reaches the minimum, the largest whose
                            // aspect ratio is in range wins. The aspect check is done only when
                            // the area would already improve on the best.
                            if (surface >= minimumArea && surface > bestSurface)
                            {
                                var aspect = GetQuadrangleAspectRatio(points);

                                if (aspect >= MIN_ASPECT_RATIO && aspect <= MAX_ASPECT_RATIO)
                                {
                                    bestIntersections = points;
                                    bestSurface = surface;
                                }
                            }
                        }
                    }

                    // Once line1 has been tried as a side, it is not used again as line2 or line3
                    // for this origin, which removes mirrored duplicates.
                    ignored.Add(line1);
                }

                processedKeys.Add(origin);
                // Lines marked as ignored are cleared for the next origin, while finished origins
                // stay excluded for good.
                ignored.Clear();
            }

            return bestIntersections;
        }

        private IntersectionsDictionary FindValidIntersections(IEnumerable<HoughLine> houghLines, Rectangle bounds)
        {
            IntersectionsDictionary intersections = new IntersectionsDictionary();

            foreach (HoughLine line in houghLines)
            {
                foreach (HoughLine otherLine in houghLines)
                {
                    // Each unordered pair of lines is tested once, and only near-perpendicular
                    // pairs are kept.
                    if (!Equals(line, otherLine)
                        && !intersections.HasIntersection(line, otherLine)
                        && CheckAngleBetweenLines(line, otherLine))
                    {
                        Xamarin.Forms.Point? intersect = line.IntersectionInBounds(otherLine, bounds);

                        if (intersect.HasValue)
                        {
                            intersections.Add(line, otherLine, intersect.Value);
                        }
                    }
                }
            }

            return intersections;
        }

        private bool CheckAngleBetweenLines(HoughLine line1, HoughLine line2)
        {
            double theta = MathUtils.ConvertToDegrees(HoughLine.ThetaDist(line1.Theta, line2.Theta));
            return Math.Abs(theta - TARGET_ANGLE_DEGREES) <= ANGLE_TOLERANCE_DEGREES;
        }

        private double GetQuadrangleAspectRatio(Xamarin.Forms.Point[] quadrangle)
        {
            // Averages opposite sides; assumes the points go round the quadrangle in order, with
            // 0-1 opposite 2-3.
            double d1 = (quadrangle[0].Distance(quadrangle[1]) + quadrangle[2].Distance(quadrangle[3])) / 2;
            double d2 = (quadrangle[0].Distance(quadrangle[3]) + quadrangle[1].Distance(quadrangle[2])) / 2;
            return Math.Max(d1, d2) / Math.Min(d1, d2);
        }
        #endregion
    }
}
