/*
 * Converts angles between radians and degrees.
 */
using System;

namespace SeldeTo.DocumentScanner.Utils
{
    static class MathUtils
    {
        private const double DEGREES_TO_RADIANS_FACTOR = Math.PI / 180;

        public static double ConvertToDegrees(double radians)
        {
            // Dividing by π/180: π radians gives 180 degrees.
            return radians / DEGREES_TO_RADIANS_FACTOR;
        }

        public static double ConvertToRadians(double degrees)
        {
            return degrees * DEGREES_TO_RADIANS_FACTOR;
        }
    }
}
