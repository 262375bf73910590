using System;
using Android.Graphics;
using PCLStorage;

namespace SeldeTo.GED.Services.Extensions {
    public static class BitmapExtensions {
        /// <summary>
        /// Scale to requested width. Height ratio is always conserved. If the aspect ratio is not to be kept use Bitmap.CreateScaledBitmap(image, width, height, true) instead.
        /// </summary>
        public static Bitmap ResizeToWidth(this Bitmap srcImg, int width) {
            // Within one pixel of the target width, the same instance is returned rather than a
            // copy.
            if (Math.Abs(width - srcImg.Width) < 2) return srcImg;
            float ratio = width * 1.0f / srcImg.Width;
            // Example: 3000x4000 scaled to 1500 gives ratio 0.5 and height 2000.
            int height = (int)(srcImg.Height * ratio);
            Bitmap bitmapScaled = Bitmap.CreateScaledBitmap(srcImg, width, height, true); // we keep aspect ratio
            return bitmapScaled;
        }

        public static Bitmap Rotate(this Bitmap image, int degrees) {
            // Zero returns the same instance. Any other angle returns a new bitmap and leaves the
            // input undisposed.
            if (degrees == 0)
                return image;
            Matrix rotation = new Matrix();
            rotation.PostRotate(degrees);
            Bitmap rotatedImage = Bitmap.CreateBitmap(image, 0, 0, image.Width, image.Height, rotation, true);
            return rotatedImage;
        }
    }
}
