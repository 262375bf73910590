namespace NormeZo.Commons.Services
{
    /// <summary>
    /// Platform image loader, reached through ImageLoaderService.Current.
    /// </summary>
    public interface IImageLoaderService
    {
    }
}
