namespace NormeZo.CrossDevice.Core
{
    /// <summary>
    /// Sizes, in device-independent units, taken from the top and bottom screen edges.
    /// </summary>
    public struct EdgeInsets
    {
        public EdgeInsets(double top, double bottom)
        {
            Top = top;
            Bottom = bottom;
        }

        public double Top { get; }

        public double Bottom { get; }
    }
}
