using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Views;

namespace SeldeTo.DocumentScanner.Android.Utils
{
    internal static class ScreenUtils
    {
        /// <summary>
        /// Gets screen real size.
        /// </summary>
        /// <remarks>Hides the navigation bar etc.</remarks>
        /// <param name="context">Context.</param>
        /// <returns>Point(width, height).</returns>
        public static Point GetDisplayRealSize(Context context)
        {
            // Returns the full physical size, including areas covered by system bars, which is
            // larger than the usable window size.
            var windowManager = context.GetSystemService(Context.WindowService).JavaCast<IWindowManager>();

            Point point = new Point();
            windowManager.DefaultDisplay.GetRealSize(point);
            return point;
        }
    }
}
