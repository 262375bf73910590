/*
 * Caches the size of one physical pixel in device-independent units, 1 / density, together with a
 * rounded-up version. The value -1 marks a size not yet computed, so the first successful read
 * fills each cache.
 */
using System;
using NormeZo.CrossDevice;
using NormeZo.CrossDevice.Info;

namespace NormeZo.UIComponents.Utils
{
    public static class PixelUtils
    {
        private static double _pixelSize = -1;
        private static double _pixelSizeNormalized = -1;

        public static double OnePixel
        {
            get
            {
                // Value not computed yet or invalid.
                if (_pixelSize == -1)
                {
                    // If the display service throws, the error is swallowed and -1 is returned, so
                    // the next read tries again.
                    try
                    {
                        // Getting CrossDeviceService dependency.
                        IDisplayInformationsService displayInformations = CrossDeviceService.DisplayInfo;
                        // For example, a density of 3 gives about 0.333.
                        _pixelSize = 1 / displayInformations.Density;
                    }
                    catch (Exception)
                    {
                    }
                }

                return _pixelSize;
            }
        }

        public static double OnePixelNormalized
        {
            get
            {
                if (_pixelSizeNormalized == -1)
                {
                    // The value is rounded up to a whole unit, so 0.333 becomes 1. If OnePixel is
                    // still -1, Ceiling keeps -1 and this also retries.
                    _pixelSizeNormalized = Math.Ceiling(OnePixel);
                }

                return _pixelSizeNormalized;
            }
        }
    }
}
