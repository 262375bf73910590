using System;
using Xamarin.Forms;
using NormeZo.CrossDevice;
using NormeZo.CrossDevice.Info;

namespace NormeZo.Commons.Components
{
    /// <summary>
    /// Android absolute layout pixel perfect patch.
    /// Determines if density has floating point, and if it does,
    /// rounds up the width and height of the views.
    /// Given that GetWindowsBounds is not showing density points, only rounding viewport postion
    /// introduces errors otherwise.
    /// </summary>
    public class PatchedAbsoluteLayout : AbsoluteLayout
    {
        readonly IDisplayInformationsService _displayInformationService;
        public PatchedAbsoluteLayout()
        {
            _displayInformationService = CrossDeviceService.DisplayInfo;
        }

        protected override void LayoutChildren(double x, double y, double width, double height)
        {
            var density = _displayInformationService.Density;
            // Zero only for a whole-number density such as 2 or 3; a density of 2.625 gives
            // -0.625.
            var tmpDensity = Math.Floor(density) - density;
            var isPixelPerfectFriendly = tmpDensity.Equals(0);
            var widthPixelPerfect = width - Math.Truncate(width);
            var heightPixelPerfect = height - Math.Truncate(height);
            var isWidthFlooring = widthPixelPerfect.Equals(0);
            var isHeightFlooring = heightPixelPerfect.Equals(0);

            // Rounds up only when the density is fractional and the size also has a fraction. With
            // density 2.625, a width of 360.4 becomes 361, while 360 stays as it is.
            if (!isPixelPerfectFriendly && !isWidthFlooring)
            {
                width = Math.Ceiling(width);
            }
            if (!isPixelPerfectFriendly && !isHeightFlooring)
            {
                height = Math.Ceiling(height);
            }
            // The x and y position pass through without rounding.
            base.LayoutChildren(x, y, width, height);
        }
    }
}
