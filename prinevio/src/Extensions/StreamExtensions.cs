using System.IO;

namespace prinevio.Sources.Extensions
{
    /// <summary>
    /// Stream extensions
    /// </summary>
    public static class StreamExtensions
    {
        /// <summary>
        /// Copies the stream content into a byte array
        /// </summary>
        /// <param name="stream">Stream</param>
        /// <returns>The stream content</returns>
        public static byte[] ToByteArray(this Stream stream)
        {
            using (var memStream = new MemoryStream())
            {
                // Copies from the current position of the stream to its end, and leaves the source
                // stream open.
                stream.CopyTo(memStream);
                return memStream.ToArray();
            }
        }
    }
}
