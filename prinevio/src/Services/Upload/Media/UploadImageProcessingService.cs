/*
 * Converts a picked image into an upload-ready JPEG. Both public overloads resolve an IFile and
 * pass it to the private worker. The worker runs the image processing service off the calling
 * thread, wraps the output in a MediaFile and then deletes the source file.
 */
using System.Threading.Tasks;
using prinevio.Sources.Model.Upload;
using prinevio.Sources.Services.Media;
using PCLStorage;
using Plugin.Media.Abstractions;
using prinevio.Sources.Domains.Storage;

namespace prinevio.Sources.Services.Upload.Media {
    public class UploadImageProcessingService : IUploadImageProcessingService {
        private IImageProcessingService _imageProcessingService;
        private readonly IFileSystem _fileSystem;

        public UploadImageProcessingService(IImageProcessingService imageProcessingService, IFileSystem fileSystem) {
            _imageProcessingService = imageProcessingService;
            _fileSystem = fileSystem;
        }

        public async Task<UploadableImageFile> ProcessImage(MediaFile media) {
            var file = await _fileSystem.GetFileFromPathAsync(media.Path);
            var res = await ProcessImage(file, true);
            return res;
        }

        public async Task<UploadableImageFile> ProcessImage(IFileEx srcFile) {
            // This cast throws InvalidCastException if the object does not implement IFile.
            var res = await ProcessImage((IFile)srcFile, true);
            return res;
        }

        private async Task<UploadableImageFile> ProcessImage(IFile imgFile, bool deleteOriginal = false) {
            IFile fout = null;
            // fout is read only after this await completes, so it always holds the processed file.
            await Task.Run(async () => {
                fout = await _imageProcessingService.Process(imgFile); });
            // Return result
            var media = new MediaFile(fout.Path, () => fout.OpenAsync(FileAccess.Read).Result, false);
            // The source file is deleted only after the output exists.
            if (deleteOriginal)
                await imgFile.DeleteAsync();
            return new UploadableImageFile(media, "image/jpeg", null);
        }
    }
}
