using System;

namespace SeldeTo.Core.Utils {
    public static class MathExtras {
        /// <summary>
        /// Rounds up the specified value to the nearest multiple of a step.
        /// </summary>
        public static double RoundUpToNearest (double value, double roundTo) {
            // A step of zero returns the value unchanged rather than dividing by zero.
            if (roundTo == 0) {
                return value;
            }
            // For example, 7.2 with step 0.5 gives 7.5; with a negative step the rounding goes the
            // other way.
            return Math.Ceiling (value / roundTo) * roundTo;
        }

        /// <summary>
        /// Rounds down the specified value to the nearest multiple of a step.
        /// </summary>
        public static double RoundDownToNearest (double value, double roundTo) {
            if (roundTo == 0) {
                return value;
            }

            // For example, 7.2 with step 0.5 gives 7.0.
            return Math.Floor (value / roundTo) * roundTo;
        }
    }
}
