/*
 * Declares a disposable detector whose FindTopContour takes an Emgu CV Mat and returns points.
 */
using System;
using System.Drawing;
using Emgu.CV;

namespace SeldeTo.DocumentScanner.Shared
{
    public interface IEdgeDetector : IDisposable
    {
        #region Methods

        Point[] FindTopContour(Mat image);

        #endregion
    }
}
