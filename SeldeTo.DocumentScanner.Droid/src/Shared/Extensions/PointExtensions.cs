/*
 * Extension helpers for System.Drawing points: text formatting, conversion to PointF, scaling and
 * Euclidean distance. The Rescale overloads chain together: an array with one factor calls the
 * per-axis array version, which rescales each point with the per-axis point version. So all
 * rounding happens in one place. Both Distance methods take the square root of the matching
 * SquarredDistance.
 */
using System;
using System.Drawing;
using System.Linq;

namespace SeldeTo.DocumentScanner.Shared.Extensions
{
    public static class PointExtensions
    {
        public static string AsString(this Point p)
        {
            return $"({p.X}, {p.Y})";
        }

        public static string AsString(this PointF p)
        {
            return $"({p.X}, {p.Y})";
        }

        /// <summary>
        /// Formats the whole array, e.g. { (1, 2), (3, 4) } becomes "pts [(1, 2), (3, 4)]".
        /// </summary>
        public static string AsString(this Point[] pts)
        {
            return "pts [" + string.Join(", ", pts.Select(p => AsString(p))) + "]";
        }

        public static string AsString(this PointF[] pts)
        {
            return "pts [" + string.Join(", ", pts.Select(p => AsString(p))) + "]";
        }

        public static PointF ToPointF(this Point p)
        {
            return new PointF(p.X, p.Y);
        }

        /// <summary>
        /// Each coordinate is multiplied and then rounded up, e.g. (3, 7) at scale 0.5 gives (1.5,
        /// 3.5) and then (2, 4). Negative values round toward zero, so -1.5 becomes -1.
        /// </summary>
        public static Point Rescale(this Point point, double scaleX, double scaleY)
        {
            int x = Convert.ToInt32(Math.Ceiling(point.X * scaleX));
            int y = Convert.ToInt32(Math.Ceiling(point.Y * scaleY));

            return new Point(x, y);
        }

        public static Point Rescale(this Point point, double scale)
        {
            return point.Rescale(scale, scale);
        }

        public static Point[] Rescale(this Point[] points, double scaleX, double scaleY)
        {
            // A null array comes back as null instead of throwing, so a missing contour passes
            // straight through.
            if (points == null)
            {
                return null;
            }
            else
            {
                return points.Select(point => point.Rescale(scaleX, scaleY)).ToArray();
            }
        }

        public static Point[] Rescale(this Point[] points, double scale)
        {
            if (points == null)
            {
                return null;
            }
            else
            {
                return points.Rescale(scale, scale);
            }
        }

        public static double SquarredDistance(this Point point, Point otherPoint)
        {
            // Multiplying by 1.0 first makes the math run in double, so a coordinate gap of 50000
            // squares to 2.5e9 without int overflow.
            return 1.0 * (point.X - otherPoint.X) * (point.X - otherPoint.X) + 1.0 * (point.Y - otherPoint.Y) * (point.Y - otherPoint.Y);
        }

        public static double Distance(this Point point, Point otherPoint)
        {
            return Math.Sqrt(point.SquarredDistance(otherPoint));
        }
    }

    public static class PointFExtensions
    {
        public static double SquarredDistance(this PointF point, PointF otherPoint)
        {
            // Computed in float and widened on return, e.g. (0, 0) to (3, 4) gives 25, so Distance
            // returns 5.
            return (point.X - otherPoint.X) * (point.X - otherPoint.X) + (point.Y - otherPoint.Y) * (point.Y - otherPoint.Y);
        }

        public static double Distance(this PointF point, PointF otherPoint)
        {
            return Math.Sqrt(point.SquarredDistance(otherPoint));
        }
    }
}
