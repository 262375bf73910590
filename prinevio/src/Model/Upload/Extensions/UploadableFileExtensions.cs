/*
 * Sorts an uploadable file into a category by its MIME type. PDF types are checked first, then
 * text types, then images; anything else is Unknow.
 */
using System;
using SeldeTo.GED;
using prinevio.Sources.Model.Upload.Constants;

namespace prinevio.Sources.Model.Upload.Extensions
{
    public static class UploadableFileExtensions
    {
        public static bool IsSupportedImage(this IUploadableFile file)
        {
            var mimeType = file?.MimeType;
            // A null file or a null MIME type gives false. The "image/" prefix is matched ignoring
            // case, and any type containing "tiff" is excluded, so "image/png" passes and
            // "image/tiff" does not.
            return mimeType != null && mimeType.StartsWith("image/", StringComparison.CurrentCultureIgnoreCase) && !mimeType.Contains("tiff");
        }
        public static FileCategory GetFileCategory(this IUploadableFile file)
        {
            // Unlike IsSupportedImage, this reads file.MimeType directly, so file must not be
            // null.
            if (DocumentTypeConstants.PdfMimeTypes.Contains(file.MimeType))
            {
                return FileCategory.Pdf;
            }
            else if (DocumentTypeConstants.TextMimeTypes.Contains(file.MimeType))
            {
                return FileCategory.Text;
            }
            else if (file.IsSupportedImage())
            {
                return FileCategory.Image;
            }
            else
            {
                return FileCategory.Unknow;
            }
        }
    }
}
