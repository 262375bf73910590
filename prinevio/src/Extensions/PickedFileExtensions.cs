using NormeZo.FilePicker;

namespace prinevio.Sources.Extensions
{
    /// <summary>
    /// Extensions for PickedFile class
    /// </summary>
    public static class PickedFileExtensions
    {
        /// <summary>
        /// Checks if the actual <see cref="IPickedFile"/> instance has a valid image file mime type (tif are invalid)
        /// </summary>
        /// <returns>true if file is a valid image file</returns>
        public static bool IsAllowedImage(this IPickedFile file)
        {
            var mimeType = file?.MimeType;
            // Matches "image/" in any case, but "tiff" only in lower case.
            return mimeType != null && mimeType.StartsWith("image/", System.StringComparison.CurrentCultureIgnoreCase) && !mimeType.Contains("tiff");
        }
    }
}
