/*
 * Implements the blur-algorithm contract without blurring: bitmaps may be modified and ARGB_8888
 * is reported as the supported configuration.
 */
using System;
using Android.Graphics;
using Java.Lang;

namespace NormeZo.UIComponents.Droid.Views.Blur.Algorithms
{
    /// <summary>
    /// No-Op Blur Algorithm
    /// </summary>
    public class NoOpBlurAlgorithm : Java.Lang.Object, IBlurAlgorithm
    {
        #region Public Properties

        public bool CanModifyBitMap
        {
            get
            {
                return true;
            }
        }

        public Bitmap.Config SupportedBitmapConfig
        {
            get
            {
                return Bitmap.Config.Argb8888;
            }
        }

        #endregion

        #region Public API

        /// <summary>
        /// Returns the same bitmap instance it received, unchanged; the radius is ignored.
        /// </summary>
        public Bitmap Blur(Bitmap bitmap, float blurRadius)
        {
            return bitmap;
        }

        #endregion
    }
}
