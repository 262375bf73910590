/*
 * Exposes the platform IImageLoaderService through PlatformServiceProxy, re-declaring its static
 * Current accessor here.
 */
using NormeZo.Commons.Services;

namespace NormeZo.Commons.Services.Impl
{
    public class ImageLoaderService : PlatformServiceProxy<IImageLoaderService>
    {
        public new static IImageLoaderService Current => PlatformServiceProxy<IImageLoaderService>.Current;
    }
}
