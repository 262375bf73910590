/*
 * Scales a Size per axis, rounding each dimension up to whole pixels, and computes its diagonal
 * length.
 */
using System;
using System.Drawing;

namespace SeldeTo.DocumentScanner.Shared.Extensions
{
    public static class SizeExtensions
    {
        public static Size Rescale(this Size point, double scaleX, double scaleY)
        {
            // For example, 333 × 250 at scale 0.5 gives 166.5 × 125, which becomes 167 × 125.
            int width = Convert.ToInt32(Math.Ceiling(point.Width * scaleX));
            int height = Convert.ToInt32(Math.Ceiling(point.Height * scaleY));

            return new Size(width, height);
        }

        public static Size Rescale(this Size point, double scale)
        {
            return point.Rescale(scale, scale);
        }

        public static double Diagonal(this Size size)
        {
            return Math.Sqrt(size.Height * size.Height + size.Width * size.Width);
        }
    }
}
