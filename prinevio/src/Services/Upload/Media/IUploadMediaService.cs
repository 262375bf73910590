/*
 * Returns an IUploadableFile from taking a photo, picking a photo or picking a file, and
 * IsFilePickerAvailable flags the picker.
 */
using System.Threading.Tasks;
using SeldeTo.GED;

namespace prinevio.Sources.Services.Upload.Media
{
    public interface IUploadMediaService
    {
        Task<IUploadableFile> TakePhotoAsync();
        Task<IUploadableFile> PickPhotoAsync();
        bool IsFilePickerAvailable { get; }
        Task<IUploadableFile> PickFileAsync();
    }
}
