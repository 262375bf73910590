using Android.Graphics;
using System;

namespace NormeZo.UIComponents.Droid.Views.Blur.Algorithms
{
    /// <summary>
    /// The owner must dispose the algorithm. When CanModifyBitMap is true, Blur may change the
    /// input bitmap, so it should not be reused as the original.
    /// </summary>
    public interface IBlurAlgorithm : IDisposable
    {
        /// <summary>
        /// Returns whether the blur implementation can modify the bitmap or not
        /// </summary>
        bool CanModifyBitMap { get; }
        /// <summary>
        /// Returns the Bitmap.Config supported by this algorithm
        /// </summary>
        Bitmap.Config SupportedBitmapConfig { get; }
        /// <summary>
        /// Blurs the given bitmap and returns the blurred image
        /// </summary>
        /// <param name="bitmap">Buffered image</param>
        /// <param name="blurRadius">Blur radius</param>
        /// <returns>The blurred image</returns>
        Bitmap Blur(Bitmap bitmap, float blurRadius);
    }
}
