using PCLStorage;
using System.Threading.Tasks;

namespace prinevio.Sources.Domains.Storage
{
    /// <summary>
    /// Extends the IFile interface with some properties our code probably rely on.
    /// </summary>
    public interface IFileEx : IFile
    {
        /// <summary>
        /// Return the media type (MIME type).
        /// </summary>
        string MediaType { get; }

        /// <summary>
        /// Asynchronously return the size of the file.
        /// </summary>
        Task<long> GetSizeAsync();
    }
}
