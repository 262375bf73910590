/*
 * Captures the display's shorter and longer sides once, in the static constructor, as the portrait
 * width and height. It then reports the current width and height. On iOS the orientation picks
 * which cached side to return; on other platforms the display service is queried on each call.
 */
using System;
using NormeZo.CrossDevice;
using NormeZo.CrossDevice.Core;

namespace NormeZo.UIComponents.Utils
{
    public static class ScreenUtils
    {
        static ScreenUtils()
        {
            var screenWidth = CrossDeviceService.DisplayInfo.Width;
            var screenHeight = CrossDeviceService.DisplayInfo.Height;

            // Min and max make the portrait values independent of the orientation at first use.
            // For example, 800×480 gives a width of 480 and a height of 800.
            PortraitScreenWidth = Math.Min(screenWidth, screenHeight);
            PortraitScreenHeight = Math.Max(screenWidth, screenHeight);
        }

        public static float PortraitScreenWidth { get; private set; }
        public static float PortraitScreenHeight { get; private set; }

        /// <summary>
        /// Get actual screen size, including orientation
        /// </summary>
        public static float GetActualScreenWidth()
        {
            // The platform name must equal "iOS" exactly, because the comparison is
            // case-sensitive.
            if (CrossDeviceService.DeviceInfo.GetPlatformName().Equals("iOS"))
            {
                // In landscape the cached sides swap, so the reported width is the longer side.
                if (!CrossDeviceService.Device.Orientation.IsPortrait())
                {
                    return PortraitScreenHeight;
                }

                return PortraitScreenWidth;
            }

            return CrossDeviceService.DisplayInfo.Width;
        }

        public static float GetActualScreenHeight()
        {
            if (CrossDeviceService.DeviceInfo.GetPlatformName().Equals("iOS"))
            {
                // In landscape the reported height is the shorter, cached portrait width.
                if (!CrossDeviceService.Device.Orientation.IsPortrait())
                {
                    return PortraitScreenWidth;
                }

                return PortraitScreenHeight;
            }

            return CrossDeviceService.DisplayInfo.Height;
        }
    }
}
