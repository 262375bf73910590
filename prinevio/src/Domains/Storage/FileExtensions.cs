using System;
using System.IO;
using System.Threading.Tasks;

using PCLStorage;

using FileAccess = PCLStorage.FileAccess;

namespace prinevio.Sources.Domains.Storage
{
    public static class FileExtensions
    {
        /// <summary>
        /// Check mediaType match an image mime type.
        /// </summary>
        /// <returns><see langword="true"/> if the file type is an image, otherwise <see langword="false"/>.</returns>
        public static bool IsImage(this IFileEx file)
        {
            // A null file or a null media type yields false rather than throwing.
            string mediaType = file?.MediaType;
            // Any "image/" type counts except those containing "tiff", so TIFF files are not
            // treated as images.
            return mediaType != null
                && mediaType.StartsWith("image/", StringComparison.CurrentCultureIgnoreCase)
                   && !mediaType.Contains("tiff");
        }

        /// <summary>
        /// A convenient method that combines IFile.Open with FileAccess.Read.
        /// </summary>
        /// <returns>A read-only stream for this file.</returns>
        public static Task<Stream> OpenAsync(this IFileEx file) => file.OpenAsync(FileAccess.Read);
    }
}
