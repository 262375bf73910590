using Plugin.Media.Abstractions;

namespace prinevio.Sources.Extensions
{
    /// <summary>
    /// Extensions for MediaFile class
    /// </summary>
    public static class MediaFileExtensions
    {
        /// <summary>
        /// Get MediaFile size in MB
        /// </summary>
        /// <param name="file">File</param>
        /// <returns>File size in MB</returns>
        public static float GetFileSizeInMB(this MediaFile file)
        {
            // Each call opens and disposes a new stream.
            using (var stream = file.GetStream())
            {
                // Divides by 1024 twice, so 3,145,728 bytes gives 3.0.
                return stream.Length / 1024f / 1024f;
            }
        }

        /// <summary>
        /// Gets the file size
        /// </summary>
        /// <param name="file">File</param>
        /// <returns>the file size</returns>
        public static long GetFileSize(this MediaFile file)
        {
            using (var stream = file.GetStream())
            {
                return stream.Length;
            }
        }

        /// <summary>
        /// Gets the name of the file (last path split)
        /// </summary>
        /// <param name="file">File</param>
        /// <returns>the file name</returns>
        public static string GetName(this MediaFile file)
        {
            // Splits on both separators so paths in either style work. For example, "a/b\c.jpg"
            // gives "c.jpg", and a path ending in a separator gives "".
            var splitted = file.Path.Split(new[] { '/', '\\' });
            return splitted[splitted.Length - 1];
        }
    }
}
