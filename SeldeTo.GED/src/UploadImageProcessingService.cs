using System.Threading.Tasks;
using PCLStorage;
using SeldeTo.GED.Abstractions;
using SeldeTo.GED.Models;
using SeldeTo.GED.Services;

namespace SeldeTo.GED {
    public class UploadImageProcessingService : IUploadImageProcessingService {
        private readonly IImageProcessingService _imageProcessingService;

        public UploadImageProcessingService(IImageProcessingService imageProcessingService) {
            _imageProcessingService = imageProcessingService;
        }

        /// <summary>
        /// The image is resized and compressed as a JPEG by the image processing service, off the
        /// caller's thread; the source file is left in place.
        /// </summary>
        public async Task<UploadableImageFile> ProcessImage(string path) {
            IFile srcFile = await FileSystem.Current.GetFileFromPathAsync(path);
            IFile processedFile = await Task.Run(() => _imageProcessingService.Process(srcFile));
            return new UploadableImageFile(processedFile, "image/jpeg");
        }
    }
}
