using System;
using System.Threading.Tasks;
using PCLStorage;
using Plugin.Media.Abstractions;
using Plugin.Permissions.Abstractions;
using SeldeTo.DocumentScanner.Services;
using NormeZo.Time.NodaTime;

namespace prinevio.Sources.Services.Media
{
    /// <summary>
    /// Photos for the app: the camera goes through the document scanner, which gives the page
    /// straightened and cropped; the gallery goes through the media plugin.
    /// </summary>
    public class PeMediaService : IPeMediaService
    {
        private const string PHOTO_FILE_NAME_FORMAT = "photo_{0:yyyyMMddHHmmssfff}.jpg";

        private readonly IMedia _media;
        private readonly IDocumentScannerService _documentScannerService;

        public PeMediaService(IMedia media, IDocumentScannerService documentScannerService)
        {
            _media = media;
            _documentScannerService = documentScannerService;
        }

        public bool IsCameraAvailable => _media.IsCameraAvailable;

        public bool IsTakePhotoSupported => _media.IsTakePhotoSupported;

        /// <summary>
        /// Reading the gallery needs the storage permission.
        /// </summary>
        public Permission PermissionNeededToPickPhoto()
        {
            return Permission.Storage;
        }

        public Task<IFile> TakePhotoAsync(Func<Exception, Task> onError = null)
        {
            return _documentScannerService.ScanDocument(string.Format(PHOTO_FILE_NAME_FORMAT, CurrentClock.Now), onError);
        }

        public Task<MediaFile> PickPhotoAsync()
        {
            return _media.PickPhotoAsync();
        }
    }
}
