/*
 * Converts flash settings between the shared CameraFlashMode and Android's CameraFlash. The two
 * conversions are not exact inverses.
 */
using SeldeTo.DocumentScanner.Android.Camera;

namespace SeldeTo.DocumentScanner.Android.Extensions
{
    /// <summary>
    /// Conversion extensions from PCL <see cref="Components.CameraFlashMode"/>
    /// to Android specific <see cref="CameraFlash"/>.
    /// </summary>
    public static class CameraFlashModeExtensions
    {
        public static CameraFlash ToAndroid(this Components.CameraFlashMode flashMode)
        {
            switch (flashMode)
            {
                case Components.CameraFlashMode.Off:
                    return CameraFlash.Off;
                // Shared On means Android Auto, so the flash fires only when the camera decides it
                // is needed.
                case Components.CameraFlashMode.On:
                    return CameraFlash.Auto;
                case Components.CameraFlashMode.Torch:
                    return CameraFlash.Torch;
                default:
                    return CameraFlash.Off;
            }
        }

        public static Components.CameraFlashMode ToMode(this CameraFlash flash)
        {
            switch (flash)
            {
                case CameraFlash.Off:
                    return Components.CameraFlashMode.Off;
                // Native On and Torch both map to Torch. So On → Torch → ToAndroid → Torch, while
                // Auto round-trips to On. Unrecognised values fall back to Off in both directions.
                case CameraFlash.On:
                    return Components.CameraFlashMode.Torch;
                case CameraFlash.Auto:
                    return Components.CameraFlashMode.On;
                case CameraFlash.Torch:
                    return Components.CameraFlashMode.Torch;
                default:
                    return Components.CameraFlashMode.Off;
            }
        }
    }
}
