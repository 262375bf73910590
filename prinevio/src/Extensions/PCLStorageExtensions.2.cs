/*
 * Adds GetFileSize to IFile: it opens the file read-only and returns the stream length, disposing
 * the stream before returning.
 */
using System.Threading.Tasks;
using PCLStorage;

namespace prinevio.Sources.Extensions
{
    public static class PCLStorageExtensions
    {
        public static async Task<long> GetFileSize(this IFile file)
        {
            long fileSize;

            using (var stream = await file.OpenAsync(FileAccess.Read))
            { 
                fileSize = stream.Length;
            }

            return fileSize;
        }
    }
}
