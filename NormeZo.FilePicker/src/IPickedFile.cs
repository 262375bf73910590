/*
 * Extends a PCLStorage file with its MIME type, size and stream.
 */
using System.IO;
using PCLStorage;

namespace NormeZo.FilePicker
{
    public interface IPickedFile : IFile
    {
        string MimeType { get; }

        long Size { get; }

        Stream GetInputStream();
    }
}
