/*
 * Adds an optional bounds rectangle and a scroll state to the scroll offsets. The four
 * constructors let the code that raises the event supply either one, both or neither, and anything
 * left out keeps its default value.
 */
using Xamarin.Forms;

namespace NormeZo.Commons.Components.Scrollable
{
    public class ZaltevanScrolledEventArgs : ScrolledEventArgs
    {
        public Rectangle ScrollBounds { get; private set; }
        public FormScrollState ScrollState { get; private set; }

        public ZaltevanScrolledEventArgs(double scrollX, double scrollY)
            : base(scrollX, scrollY)
        {
        }

        public ZaltevanScrolledEventArgs(double scrollX, double scrollY, Rectangle scrollBounds)
            : base(scrollX, scrollY)
        {
            ScrollBounds = scrollBounds;
        }

        public ZaltevanScrolledEventArgs(double scrollX, double scrollY, FormScrollState scrollState)
            : base(scrollX, scrollY)
        {
            ScrollState = scrollState;
        }

        public ZaltevanScrolledEventArgs(double scrollX, double scrollY, Rectangle scrollBounds, FormScrollState scrollState)
            : base(scrollX, scrollY)
        {
            ScrollBounds = scrollBounds;
            ScrollState = scrollState;
        }

        /// <summary>
        /// Two instances are equal only when both offsets, the bounds and the state all match.
        /// Offsets use exact double comparison, so 10.0 and 10.0000001 count as different.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is ZaltevanScrolledEventArgs args &&
                   args.ScrollX == ScrollX &&
                   args.ScrollY == ScrollY &&
                   args.ScrollBounds == ScrollBounds &&
                   args.ScrollState == ScrollState;
        }
    }
}
