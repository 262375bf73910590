/*
 * Wraps a PCLStorage file with a fixed MIME type. Name, path and the async stream come from that
 * file, while the size and the synchronous stream use System.IO on the same path.
 */
using System.IO;
using System.Threading.Tasks;
using PCLStorage;

namespace SeldeTo.GED.Models {
    /// <summary>
    /// An image file ready for upload, as written by the image processing service.
    /// </summary>
    public class UploadableImageFile : IUploadableFile {
        private readonly IFile _file;

        public UploadableImageFile(IFile file, string mimeType) {
            _file = file;
            MimeType = mimeType;
        }

        public string Name => _file.Name;

        public string Path => _file.Path;

        public string MimeType { get; private set; }

        /// <summary>
        /// Read from disk on each access, so it gives the current length and throws if the file is
        /// gone.
        /// </summary>
        public long Size => new FileInfo(Path).Length;

        public Stream GetInputStream() {
            return File.OpenRead(Path);
        }

        public Task<Stream> OpenAsync() {
            return _file.OpenAsync(PCLStorage.FileAccess.Read);
        }
    }
}
