/*
 * Tests whether a point lies inside a rectangle, and counts points on the edges as inside.
 */
using Xamarin.Forms;

namespace SeldeTo.DocumentScanner.Extensions
{
    internal static class PointExtensions
    {
        public static bool InBounds(this Point point, Rectangle bounds)
        {

            return point.X >= bounds.Left &&
                   point.Y >= bounds.Top &&
                   point.X <= bounds.Right &&
                   point.Y <= bounds.Bottom;
        }
    }
}
