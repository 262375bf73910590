/*
 * Turns a display's SurfaceOrientation into degrees for angle arithmetic.
 */
using Android.Views;

namespace SeldeTo.DocumentScanner.Android.Extensions
{
    public static class SurfaceOrientationExtensions
    {
        public static int ToDegrees(this SurfaceOrientation orientation)
        {
            switch (orientation)
            {
                case SurfaceOrientation.Rotation90:
                    return 90;

                case SurfaceOrientation.Rotation180:
                    return 180;

                case SurfaceOrientation.Rotation270:
                    return 270;

                // Unknown values count as 0, the same as the upright rotation.
                case SurfaceOrientation.Rotation0:
                default:
                    return 0;
            }
        }
    }
}
