/*
 * Runs the Emgu CV Hough line transform and copies at most a fixed number of the detected lines
 * into HoughLine objects taken from a pool. The constructor pre-fills the pool to that maximum.
 * Callers must pass the lines back through Release when they are finished with them, so that the
 * objects return to the pool.
 */
using Emgu.CV;
using Emgu.CV.Util;

using SeldeTo.DocumentScanner.CV;

using System;
using System.Collections.Generic;
using System.Linq;

namespace SeldeTo.DocumentScanner.Shared.Utils
{
    internal class HoughLinesUtils
    {
        private readonly int _maxLinesCount;
        /// <summary>
        /// The pool is shared by every FindHoughLines call on this instance.
        /// </summary>
        private readonly HoughLinesPool _houghLinesPool = new HoughLinesPool();

        public HoughLinesUtils(int maxLinesCount)
        {
            if (maxLinesCount <= 0) throw new ArgumentException("Max Hough lines count should be positive.", nameof(maxLinesCount));

            this._maxLinesCount = maxLinesCount;
            this._houghLinesPool.PreFetch(this._maxLinesCount);
        }

        public IEnumerable<HoughLine>
            FindHoughLines(
                IInputArray image,
                double rho,
                double theta,
                int threshold,
                double srn = 0,
                double stn = 0)
        {
            // The native vector is disposed when the using block ends, which is safe because
            // FilterHoughLines copies its values into a fully built list before returning.
            using (var cvHoughLines = new VectorOfPointF())
            {
                CvInvoke.HoughLines(image, cvHoughLines, rho, theta, threshold, srn, stn);
                return this.FilterHoughLines(cvHoughLines);
            }
        }

        public void Release(IEnumerable<HoughLine> houghLines) => this._houghLinesPool.ReleaseAll(houghLines);

        private IEnumerable<HoughLine> FilterHoughLines(VectorOfPointF cvHoughLines)
        {
            var houghLines = new List<HoughLine>();
            // For example, if 25 lines are detected and the maximum is 10, only the first 10 are
            // kept.
            var count = Math.Min(cvHoughLines.Size, this._maxLinesCount);

            for (var index = 0; index < count; index++)
            {
                houghLines.Add(this.CreateHoughLine(cvHoughLines[index]));
            }

            return houghLines;
        }

        private HoughLine CreateHoughLine(System.Drawing.PointF cvHoughLine)
        {
            var houghLine = this._houghLinesPool.Take();
            // Each OpenCV Hough result stores rho in X and theta in Y.
            houghLine.Rho = cvHoughLine.X;
            houghLine.Theta = cvHoughLine.Y;
            return houghLine;
        }
    }
}
