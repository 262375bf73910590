/*
 * Exposes the platform implementation of INativePdfHelper through a static Current property that
 * forwards to the generic proxy's Current.
 */
using NormeZo.Commons.Services.Impl;

namespace prinevio.Sources.Services.Pdf
{
    public class NativePdfHelper : PlatformServiceProxy<INativePdfHelper>
    {
        public new static INativePdfHelper Current => PlatformServiceProxy<INativePdfHelper>.Current;
    }
}
