/*
 * Converts Xamarin.Forms points to System.Drawing points, either as floats or rounded to integers,
 * and tests whether a point lies inside a rectangle.
 */
using System.Drawing;
using System.Linq;

using Xamarin.Forms;

using Point = Xamarin.Forms.Point;
using Rectangle = Xamarin.Forms.Rectangle;

namespace SeldeTo.DocumentScanner.Shared.Extensions
{
    public static class XPointExtensions
    {
        /// <summary>
        /// All four edges are inclusive, so a point exactly on Right or Bottom counts as inside.
        /// </summary>
        public static bool InBounds(this Point point, Rectangle bounds)
        {
            return point.X >= bounds.Left && point.Y >= bounds.Top && point.X <= bounds.Right && point.Y <= bounds.Bottom;
        }

        public static PointF ToPointF(this Point point)
        {
            return new PointF(System.Convert.ToSingle(point.X), System.Convert.ToSingle(point.Y));
        }

        /// <summary>
        /// A null array gives null rather than an empty array.
        /// </summary>
        public static PointF[] ToPointF(this Point[] points)
        {
            if (points == null) return null;

            return points.Select(point => point.ToPointF()).ToArray();
        }

        /// <summary>
        /// System.Math.Round uses round-half-to-even by default, so 2.5 becomes 2 and 3.5 becomes
        /// 4; Convert.ToInt32 throws OverflowException for values outside the int range.
        /// </summary>
        public static System.Drawing.Point RoundToSystem(this Point point)
        {
            return new System.Drawing.Point(System.Convert.ToInt32(System.Math.Round(point.X)), System.Convert.ToInt32(System.Math.Round(point.Y)));
        }

        public static System.Drawing.Point[] RoundToSystem(this Point[] points)
        {
            return points.Select(point => point.RoundToSystem()).ToArray();
        }
    }
}
