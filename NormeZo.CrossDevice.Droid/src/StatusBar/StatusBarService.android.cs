/*
 * Reads and sets the status bar color and measures its height through the window of the current
 * activity from PlatformUtils. When no activity is set, it does nothing or returns defaults.
 */
using System;
using Android.Graphics;
using Android.Views;
using NormeZo.CrossDevice.Core;
using NormeZo.Utils.Droid;

namespace NormeZo.CrossDevice.StatusBar
{
    public class StatusBarService : IStatusBarService
    {
        public void SetStatusBarBackgroundColor(uint rgb)
		{
			// Keeps only the RGB bytes and forces full opacity. For example, 0x12345678 becomes
			// 0x345678 and then 0xFF345678.
			rgb = rgb & 0x00FFFFFF;
			SetStatusBarBackgroundColor(XColor.FromUint(0XFF000000 + rgb));
		}

        public void SetStatusBarBackgroundColor(XColor xcolor)
        {
            if (PlatformUtils.Activity != null)
            {

                // Android draws a status bar color only when the window draws system bar
                // backgrounds and is not translucent. That is why the two flag changes come before
                // the color is set.
                Window window = PlatformUtils.Activity.Window;

                // clear FLAG_TRANSLUCENT_STATUS flag:
                window.ClearFlags(WindowManagerFlags.TranslucentStatus);
                // add FLAG_DRAWS_SYSTEM_BAR_BACKGROUNDS flag to the window
                window.AddFlags(WindowManagerFlags.DrawsSystemBarBackgrounds);
                // finally change the color
                window.SetStatusBarColor(new Color ((int)xcolor.ToArgb()));
            }
        }

        public XColor GetStatusBarBackgroundColor()
        {
            if (PlatformUtils.Activity != null)
            {

                Window window = PlatformUtils.Activity.Window;
                return XColor.FromUint((uint)window.StatusBarColor);
            }

            return new XColor();
        }

        public double GetStatusBarHeight()
        {

            try
            {
                var rect = new Rect();
                var window = PlatformUtils.Activity.Window;

                window.DecorView.GetWindowVisibleDisplayFrame(rect);
                var result = rect.Top;

                // The top of the visible display frame is the space the status bar takes, in
                // pixels, and it is converted here to density units. Any exception, such as one
                // caused by a missing activity, makes the method return 0.
                return PlatformUtils.ConvertValueFromPixelsToDensity(result);
            }
            catch (Exception)
            {

            }

            return 0;
        }

        public void ResetToDefault()
        {
        }

		public void SetStatusBarStyle(StatusBarStyle statusBarStyle)
		{
		}
	}
}
