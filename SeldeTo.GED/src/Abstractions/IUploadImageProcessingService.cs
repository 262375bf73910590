using System.Threading.Tasks;
using SeldeTo.GED.Models;

namespace SeldeTo.GED.Abstractions {
    /// <summary>
    /// Turns an image file on the device into an uploadable image within the upload limits.
    /// </summary>
    public interface IUploadImageProcessingService {
        Task<UploadableImageFile> ProcessImage(string path);
    }
}
