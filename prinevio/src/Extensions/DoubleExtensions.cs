using System;

namespace prinevio.Sources.Extensions
{
    /// <summary>
    /// Doubles Extensions
    /// </summary>
    public static class DoubleExtensions
    {
        /// <summary>
        /// Clamp a double between 2 limits
        /// </summary>
        /// <param name="self">Value</param>
        /// <param name="min">Min</param>
        /// <param name="max">Max</param>
        /// <returns>clamped double</returns>
        public static double Clamp(this double self, double min, double max)
        {
            // Returns max when min is greater than max. For example, 5.Clamp(0, 3) gives 3.
            return Math.Min(max, Math.Max(self, min));
        }
    }
}
