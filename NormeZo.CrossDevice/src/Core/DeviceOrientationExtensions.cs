namespace NormeZo.CrossDevice.Core
{
    public static class DeviceOrientationExtensions
    {
        /// <summary>
        /// Upside down counts as portrait; Unknown does not.
        /// </summary>
        public static bool IsPortrait(this DeviceOrientation orientation)
            => orientation == DeviceOrientation.PORTRAIT || orientation == DeviceOrientation.PORTRAIT_UPSIDEDOWN;
    }
}
