/*
 * Models a straight line in Hough polar form, the set of points where x·cos θ + y·sin θ = ρ, and
 * intersects it with other such lines. The cosine and sine of θ are computed lazily and cached
 * until θ changes, so one instance can be reused with new values. Static helpers give separate ρ
 * and θ distances for comparing lines. The bounds variants keep only intersections inside a
 * rectangle, edges included.
 */
using System;
using SeldeTo.DocumentScanner.Extensions;
using Xamarin.Forms;

namespace SeldeTo.DocumentScanner.CV
{
    internal class HoughLine
    {
        /// <summary>
        /// When the determinant is this close to zero, the lines count as parallel and have no
        /// intersection.
        /// </summary>
        private const double INTERSECTION_EPSILON = 0.000001;

        private double _theta;
        private double? _cosTheta;
        private double? _sinTheta;

        public static double RhoDist(double rho1, double rho2)
        {
            return Math.Abs(rho1 - rho2);
        }

        public static double ThetaDist(double theta1, double theta2)
        {
            var thetaInDist1 = NormalizeThetaForDist(theta1);
            var thetaInDist2 = NormalizeThetaForDist(theta2);
            return Math.Abs(thetaInDist1 - thetaInDist2);
        }

        /// <summary>
        /// For non-negative angles the result lies in [0, π), so opposite directions compare equal:
        /// 0.5 and π + 0.5 both map to 0.5. Negative angles keep their sign, because % does.
        /// </summary>
        private static double NormalizeThetaForDist(double theta)
        {
            var normTheta = theta % (Math.PI * 2);
            if (normTheta > Math.PI)
            {
                normTheta -= Math.PI;
            }
            return normTheta % Math.PI;
        }

        public HoughLine()
        {
            
        }

        public HoughLine(double rho, double theta)
        {
            Rho = rho;
            Theta = theta;
        }

        public double Rho { get; set; }

        public double Theta
        {
            get => _theta;

            set
            {
                // The caches must be cleared here, or CosTheta and SinTheta would keep returning
                // values for the previous angle.
                _theta = value;
                _cosTheta = null;
                _sinTheta = null;
            }
        }

        public double CosTheta
        {
            get
            {
                if (!_cosTheta.HasValue)
                {
                    _cosTheta = Math.Cos(Theta);
                }
                return _cosTheta.Value;
            }
        }

        public double SinTheta
        {
            get
            {
                if (!_sinTheta.HasValue)
                {
                    _sinTheta = Math.Sin(Theta);
                }
                return _sinTheta.Value;
            }
        }

        public Point? Intersection(HoughLine line)
        {
            // Solves both line equations by Cramer's rule. For example, ρ=2, θ=0 (the line x=2)
            // and ρ=3, θ=π/2 (the line y=3) give denum 1, so x=2 and y=3.
            var denum = CosTheta * line.SinTheta - SinTheta * line.CosTheta;
            if (Math.Abs(denum) > INTERSECTION_EPSILON)
            {
                var x = (line.SinTheta * Rho - SinTheta * line.Rho) / denum;
                var y = ((-line.CosTheta) * Rho + CosTheta * line.Rho) / denum;
                return new Point(x, y);
            }
            return null;
        }

        public bool HasIntersectionInBounds(HoughLine line, Rectangle bounds)
        {
            var intersection = Intersection(line);
            return intersection != null && intersection.Value.InBounds(bounds);
        }

        public Point? IntersectionInBounds(HoughLine line, Rectangle bounds)
        {
            var intersection = Intersection(line);
            if (intersection != null && intersection.Value.InBounds(bounds))
            {
                return intersection;
            }
            return null;
        }
    }
}
