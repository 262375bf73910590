using System;

namespace prinevio.Sources.Extensions
{
    /// <summary>
    /// Integer Extensions
    /// </summary>
    public static class IntExtensions
    {
        /// <summary>
        /// Clamps integer between 2 limits
        /// </summary>
        /// <param name="self">Value to clamp</param>
        /// <param name="min">Min</param>
        /// <param name="max">Max</param>
        /// <returns>clamped integer</returns>
        public static int Clamp(this int self, int min, int max)
        {
            // Returns max when min is greater than max. For example, -2.Clamp(0, 10) gives 0.
            return Math.Min(max, Math.Max(self, min));
        }
    }
}
