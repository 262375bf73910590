/*
 * Turns either a Plugin.Media MediaFile or an IFileEx into an UploadableImageFile, through two
 * overloads of ProcessImage.
 */
using System.Threading.Tasks;
using Plugin.Media.Abstractions;

using prinevio.Sources.Domains.Storage;
using prinevio.Sources.Model.Upload;

namespace prinevio.Sources.Services.Upload.Media
{
    public interface IUploadImageProcessingService
    {
        Task<UploadableImageFile> ProcessImage(MediaFile media);

        Task<UploadableImageFile> ProcessImage(IFileEx srcFile);
    }
}
