/*
 * Packs and unpacks Android measure specs, where the top two bits of an int hold the mode and the
 * low 30 bits hold the size.
 */
using Android.Views;
using XamarinFormsPlatformAndroid = Xamarin.Forms.Platform.Android;
using Math = System.Math;

namespace NormeZo.UIComponents.Droid.Utils
{
    // It's a copied block of code from Xamarin.Forms.Platform.Android.Renderers.
    static class MeasureSpecFactory
    {
        const int ModeMask = 0x3 << 30;

        internal static int GetSize(int measureSpec)
        {
            return measureSpec & ~ModeMask;
        }

        internal static int MakeMeasureSpec(int size, MeasureSpecMode mode)
        {
            // Addition matches a bitwise OR only while size fits in the low 30 bits.
            return (size + (int)mode);
        }
    }
}
