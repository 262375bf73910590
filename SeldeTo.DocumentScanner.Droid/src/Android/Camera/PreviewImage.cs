/*
 * Immutable pairing of a camera preview frame in YUV form with the rotation value that travels
 * with it.
 */
using Android.Graphics;

namespace SeldeTo.DocumentScanner.Android.Camera
{
    public class PreviewImage
    {
        public PreviewImage(YuvImage image, int rotation)
        {
            Image = image;
            Rotation = rotation;
        }

        public YuvImage Image { get; }
        public int Rotation { get; }
    }
}
