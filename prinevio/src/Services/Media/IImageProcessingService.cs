using System.Threading.Tasks;
using PCLStorage;

namespace prinevio.Sources.Services.Media
{
    /// <summary>
    /// Image pipeline: call Init first, then Process each file. The limits cap resolution, size and
    /// JPEG quality.
    /// </summary>
    public interface IImageProcessingService
    {
        /// <summary>
        /// Configures this service instance.
        /// </summary>
        /// <param name="tempStorageCategory">Path of the subfolder to use for the processed files storage. All parents folder will be created at need.</param>
        void Init(
            string tempStorageCategory,
            int dpiMax,
            float jpegCompressionQuality,
            long maxFileSize,
            int maxWidth,
            int maxHeight
        );

        /// <summary>
        /// Process an image for upload (or PDF conversion).
        /// Might perform image resize, EXIF tags wipeout, progressive encoding, file size optimization.
        /// Also clean up temporary files you're have written, so that the returned IFile is the only temporary file you have to care for.
        /// </summary>
        /// <returns>An IFile pointing to an encoded file satisfying our image constaints. The location of this file might differ from the location of the source file.</returns>
        Task<IFile> Process(IFile srcImageFile);
    }
}
