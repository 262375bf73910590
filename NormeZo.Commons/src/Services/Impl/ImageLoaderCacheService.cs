/*
 * Implements IImageLoaderCacheService with a class that declares no members.
 */
namespace NormeZo.Commons.Services.Impl
{
    public class ImageLoaderCacheService : IImageLoaderCacheService
    {
    }
}
