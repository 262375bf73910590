using System.Collections.Generic;
using Drawing = System.Drawing; // Unqualified detect error.

namespace SeldeTo.DocumentScanner.Android.Utils
{
    /// <summary>
    /// Comparator based upon width and height.
    /// </summary>
    public class SizesByAreaComparer : IComparer<Drawing.Size>
    {
        private readonly bool _ascending;

        /// <summary>Creates instance of <see cref="SizesByAreaComparer"/></summary>
        /// <param name="ascending">True if must be ascending, false if must be descending.</param>
        public SizesByAreaComparer(bool ascending)
        {
            _ascending = ascending;
        }

        /// <inheritdoc />
        public int Compare(Drawing.Size x, Drawing.Size y)
        {
            // Areas are computed as long values so that large sizes cannot overflow int.
            var x_ = (long)x.Width * (long)x.Height;
            var y_ = (long)y.Width * (long)y.Height;

            if (!_ascending)
            {
                return Java.Lang.Long.Signum(y_ - x_);
            }
            else
            {
                return Java.Lang.Long.Signum(x_ - y_);
            }
        }
    }
}
