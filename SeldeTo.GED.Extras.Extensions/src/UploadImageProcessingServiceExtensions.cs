using System.Threading.Tasks;
using Plugin.Media.Abstractions;
using SeldeTo.GED.Abstractions;
using SeldeTo.GED.Models;
using SeldeTo.GED.Services;

namespace SeldeTo.GED.Extras.Extensions
{
    /// <summary>
    /// A set of <see cref="IUploadImageProcessingService" /> extensions for convenience.
    /// </summary>
    public static class UploadImageProcessingServiceExtensions
    {
        /// <summary>
        /// Process a media file to be an uploadable image.
        /// </summary>
        public static Task<UploadableImageFile> ProcessImage(this IUploadImageProcessingService service, MediaFile media)
        {
            // Only the file path is forwarded, so the service reads the image from disk; the file
            // must still exist when processing runs.
            return service.ProcessImage(media.Path);
        }
    }
}
