/*
 * Represents a width-to-height ratio in lowest terms, with one shared instance per reduced pair.
 * Of divides both numbers by their greatest common divisor and looks the pair up in a two-level
 * cache keyed by x, then y. Matches, Equals and CompareTo all compare reduced pairs, so 1920×1080
 * and 1280×720 are the same 16:9 ratio.
 */
using System;
using System.Linq;
using Android.Runtime;
using AndroidX.Collection;
using Drawing = System.Drawing;

namespace SeldeTo.DocumentScanner.Android.Utils
{
    // Get from :
    // https://android.googlesource.com/platform/cts/+/jb-mr0-release/libs/deviceinfolib/common/src/com/android/compatibility/common/deviceinfo/AspectRatio.java

    /// <summary> Keeps a pair of non-negative whole numbers used to express a ratio.</summary>
    public class AspectRatio : Java.Lang.Object, IEquatable<AspectRatio>, IComparable<AspectRatio>
    {
        /// <summary> Avoids creating <code>AspectRatio</code> instances, if there's one available.</summary>
        private static readonly SparseArrayCompat _cache = new SparseArrayCompat(16);

        /// <summary> Obtains an instance of <code>AspectRatio</code>.</summary>
        /// <param name="x"> a non-negative integer.</param>
        /// <param name="y"> a non-negative integer.</param>
        /// <returns> an instance.</returns>
        public static AspectRatio Of(int x, int y)
        {
            // For example, 1920 and 1080 have a GCD of 120, giving x = 16 and y = 9.
            int gcd = MathUtils.GreatestCommonDivisor(x, y);
            x /= gcd;
            y /= gcd;

            // The outer array maps x to an inner array, and the inner array maps y to the
            // instance. Deriving from Java.Lang.Object is what lets instances be stored in
            // SparseArrayCompat.
            var arrayX = _cache.Get(x) as SparseArrayCompat;
            if (arrayX != null)
            {
                var ratio = arrayX.Get(y) as AspectRatio;
                if (ratio == null)
                {
                    ratio = new AspectRatio(x, y);
                    arrayX.Put(y, ratio);
                }

                return ratio;
            }
            else
            {
                AspectRatio ratio = new AspectRatio(x, y);
                arrayX = new SparseArrayCompat();
                arrayX.Put(y, ratio);
                _cache.Put(x, arrayX);

                return ratio;
            }
        }

        /// <summary> Private constructor.</summary>
        /// <param name="x"> a non-negative integer.</param>
        /// <param name="y"> a non-negative integer.</param>
        private AspectRatio(int x, int y)
        {
            X = x;
            Y = y;
        }

        public int X { get; }
        public int Y { get; }

        public bool Matches(Drawing.Size size)
        {
            // The size is reduced the same way as in Of. For example, 1280×720 has a GCD of 80,
            // giving 16:9, which matches Of(16, 9).
            int gcd = MathUtils.GreatestCommonDivisor(size.Width, size.Height);
            int x = size.Width / gcd;
            int y = size.Height / gcd;

            return X == x && Y == y;
        }

        public override bool Equals(object obj)
        {
            // Cached instances make reference equality the common case, so that check comes first.
            if (this == obj)
            {
                return true;
            }

            AspectRatio other = obj as AspectRatio;
            return other != null && Equals(other);
        }

        public bool Equals(AspectRatio other)
        {
            if (other == null)
                return false;

            return X == other.X && Y == other.Y;
        }

        public override int GetHashCode()
        {
            // The two 16-bit halves of X are swapped and then XORed with Y. Equal pairs give equal
            // hashes, and 16:9 differs from 9:16.
            return Y ^ ((X << (sizeof(int) * 4)) | (X >> (sizeof(int) * 4)));
        }

        public int CompareTo(AspectRatio other)
        {
            if (Equals(other))
            {
                return 0;
            }
            else
            {
                // Unequal ratios are ordered by their float value, so 4:3 (about 1.333) sorts
                // before 16:9 (about 1.778).
                return ToFloat() - (other.ToFloat()) > 0 ? 1 : -1;
            }
        }

        public float ToFloat()
        {
            // Multiplying by 1.0f forces float division; integer division would give 1 for 4:3.
            return (X * 1.0f) / Y;
        }
    }
}
