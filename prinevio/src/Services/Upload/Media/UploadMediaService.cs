using System;
using System.IO;
using System.Threading.Tasks;
using SeldeTo.GED;
using prinevio.Sources.Domains.Storage;
using prinevio.Sources.Model.Upload;
using prinevio.Sources.Model.Upload.Constants;
using prinevio.Sources.Model.Upload.Extensions;
using prinevio.Sources.Services.Media;

using FileAccess = PCLStorage.FileAccess;

namespace prinevio.Sources.Services.Upload.Media
{
    /// <summary>
    /// Gets the files to upload. Photos, from the camera or the gallery, and picked images are
    /// processed into JPEG under the size limit; picked PDF and text documents are sent as they
    /// are. A cancelled pick throws OperationCanceledException, another format NotSupportedException.
    /// </summary>
    public class UploadMediaService : IUploadMediaService
    {
        private readonly IPeMediaService _peMediaService;
        // The GED service, whose images are uploadable files; not the one of this namespace.
        private readonly SeldeTo.GED.Abstractions.IUploadImageProcessingService _imageProcessingService;
        private readonly IFilePickerService _filePickerService;

        public UploadMediaService(IPeMediaService peMediaService, SeldeTo.GED.Abstractions.IUploadImageProcessingService imageProcessingService, IFilePickerService filePickerService)
        {
            _peMediaService = peMediaService;
            _imageProcessingService = imageProcessingService;
            _filePickerService = filePickerService;
        }

        public bool IsFilePickerAvailable => _filePickerService.IsAvailable;

        /// <summary>
        /// Null when the user leaves the camera without a photo.
        /// </summary>
        public async Task<IUploadableFile> TakePhotoAsync()
        {
            var photo = await _peMediaService.TakePhotoAsync();
            if (photo == null)
            {
                return null;
            }
            return await _imageProcessingService.ProcessImage(photo.Path);
        }

        /// <summary>
        /// Null when the user picks no photo.
        /// </summary>
        public async Task<IUploadableFile> PickPhotoAsync()
        {
            using (var media = await _peMediaService.PickPhotoAsync())
            {
                if (media == null)
                {
                    return null;
                }
                return await _imageProcessingService.ProcessImage(media.Path);
            }
        }

        public async Task<IUploadableFile> PickFileAsync()
        {
            var file = await _filePickerService.Pick(DocumentTypeConstants.AcceptedMimeTypes);
            if (file == null)
            {
                throw new OperationCanceledException("no file picked");
            }

            switch (file.GetFileCategory())
            {
                case FileCategory.Image:
                    return await _imageProcessingService.ProcessImage(file.Path);
                case FileCategory.Pdf:
                case FileCategory.Text:
                    return new PickedFile(file, await file.GetSizeAsync());
                default:
                    throw new NotSupportedException($"unsupported file type: {file.MediaType}");
            }
        }

        /// <summary>
        /// A picked document sent as it is.
        /// </summary>
        private class PickedFile : IUploadableFile
        {
            private readonly IFileEx _file;

            public PickedFile(IFileEx file, long size)
            {
                _file = file;
                Size = size;
            }

            public string Name => _file.Name;

            public string Path => _file.Path;

            public string MimeType => _file.MediaType;

            public long Size { get; }

            public Stream GetInputStream() => _file.OpenAsync(FileAccess.Read).GetAwaiter().GetResult();

            public Task<Stream> OpenAsync() => _file.OpenAsync(FileAccess.Read);
        }
    }
}
