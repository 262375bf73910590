namespace NormeZo.Commons.Services
{
    /// <summary>
    /// Cache of the images loaded by the image loader.
    /// </summary>
    public interface IImageLoaderCacheService
    {
    }
}
