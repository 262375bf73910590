/*
 * Exposes the platform-specific INativePdfHelper through a static Current that forwards to
 * PlatformServiceProxy's Current.
 */
using NormeZo.Commons.Services.Impl;

namespace prinevio.Sources.Services.Pdf.Impl
{
    public class NativePdfHelper :
        PlatformServiceProxy<INativePdfHelper>
    {
        public NativePdfHelper()
        {
        }

        public static new INativePdfHelper Current
        {
            get
            {
                return PlatformServiceProxy<INativePdfHelper>.Current;
            }
        }
    }
}
