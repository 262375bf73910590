/*
 * Maps a file's media type to a category by checking PDF types first, then text types, then
 * images, and the first match wins; image/tiff is rejected by IsImage and so ends as Unknow.
 */
using System.Linq;
using prinevio.Sources.Domains.Storage;
using prinevio.Sources.Model.Upload.Constants;

using static prinevio.Sources.Domains.Storage.FileExtensions;

namespace prinevio.Sources.Model.Upload.Extensions
{
    public static class FileExExtensions
    {
        public static FileCategory GetFileCategory(this IFileEx file)
        {
            if (DocumentTypeConstants.PdfMimeTypes.Contains(file.MediaType))
                return FileCategory.Pdf;

            if (DocumentTypeConstants.TextMimeTypes.Contains(file.MediaType))
                return FileCategory.Text;

            if (file.IsImage())
                return FileCategory.Image;

            return FileCategory.Unknow;
        }
    }
}
