namespace SeldeTo.DocumentScanner.Android.Utils
{
    internal static class MathUtils
    {
        /// <summary>The Greatest common divisor.</summary>
        /// <param name="a">integer A.</param>
        /// <param name="b">integer B.</param>
        /// <returns>(a,b).</returns>
        public static int GreatestCommonDivisor(int a, int b)
        {
            // Euclid's algorithm. For example, 1920 and 1080 give 120. With b = 0 it returns a,
            // and with both 0 it returns 0.
            while (b != 0)
            {
                int temp = b;
                b = a % b;
                a = temp;
            }

            return a;
        }
    }
}
