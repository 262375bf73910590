using System.IO;
using System.Threading.Tasks;

namespace SeldeTo.GED {
    /// <summary>
    /// A file the user chose to upload: its name, path, MIME type, size and content.
    /// </summary>
    public interface IUploadableFile {
        string Name { get; }

        string Path { get; }

        string MimeType { get; }

        long Size { get; }

        Stream GetInputStream();

        Task<Stream> OpenAsync();
    }
}
