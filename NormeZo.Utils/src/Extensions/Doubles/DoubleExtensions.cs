using System;

namespace NormeZo.Utils.Extensions.Doubles
{
    public static class DoubleExtensions
    {
        #region Round

        private const double ROUND_EPSILON = 1e-3;

        /// <summary>
        /// Truncating lets you only keep the information you know is good and truncating at the right place guarantees that the keeper bits were not modified, 
        /// while the "bad" part was zeroed regardless of the half-way mark. You cannot control the evenness or oddness of the keeper part, or even its proximity 
        /// to the half-way mark because "snapping" to a regular increment decoupled that property.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="precision"></param>
        /// <returns></returns>
        public static double TruncateDecimal(this double value, int precision)
        {
            // precision 2 gives step 100: 1.239 becomes 123.9, is truncated to 123, and ends up as
            // 1.23. Negative values truncate toward zero.
            double step = (double)Math.Pow(10, precision);
            double scaled = step * value;
            // When value is exactly the double nearest to a whole number of steps, keep that
            // whole number so a product such as 28.999999999999996 is not cut down to 28.
            double nearest = Math.Round(scaled);
            if (nearest / step == value)
            {
                scaled = nearest;
            }
            double tmp = Math.Truncate(scaled);
            return tmp / step;
        }

        public static double RoundUpToNearest(this double value, double roundTo) {
            // Steps smaller than 0.001 in magnitude are treated as zero and return value
            // unchanged, which also avoids dividing by zero.
            if(Math.Abs(roundTo) < ROUND_EPSILON) {
                return value;
            }

            // 49.00000001 / 0.1 = 49 --> 0.100000001
            return Math.Ceiling(value / roundTo) * roundTo;
        }

        public static double RoundDownToNearest(this double value, double roundTo)
        {
            if (Math.Abs(roundTo) < ROUND_EPSILON)
            {
                return value;
            }

            // 49.00000001 / 0.1 = 49 --> 0.100000001
            return Math.Floor(value / roundTo) * roundTo;
        }

        #endregion

        #region Compare

        /// <summary>
        /// A NaN or infinite delta throws. A NaN or infinite operand gives false, so two infinities
        /// never count as equal. The comparison is strict, so a difference exactly equal to delta
        /// is not equal.
        /// </summary>
        public static bool IsApproximatelyEqualTo(this double sourceValue, double value, double delta = 1e-3)
        {
            if (!IsValidValue(delta))
            {
                throw new ArgumentException("Delta is not valid : Delta can not be NaN or Infinity");
            }

            // Validate objects are valid values (not NaN or Inity)
            if (!IsValidValue(sourceValue) || !IsValidValue(value))
            {
                return false;
            }

            return Math.Abs(sourceValue - value) < delta;
        }

        public static bool IsValidValue(this double sourceValue)
        {
            return !double.IsInfinity(sourceValue) && !double.IsNaN(sourceValue);
        }
        #endregion
    }
}
