using PCLStorage;
using System.Threading;
using System.Threading.Tasks;

namespace prinevio.Sources.Extensions
{
	/// <summary>
	/// Extensions for the PclStorage classes
	/// </summary>
	public static class PclStorageExtensions
	{
		/// <summary>
		/// Gets the files size in Bytes
		/// </summary>
		/// <param name="file">The PCL Storage <see cref="IFile"/></param>
		/// <returns><see cref="Task{T}"/>: The size in bytes of the <paramref name="file"/> argument</returns>
		public static async Task<long> GetFileSize(this IFile file)
		{
			// Opens read-only with no cancellation, and disposes the stream once the length is
			// read.
			using (var fileStream = await file.OpenAsync(FileAccess.Read, new CancellationToken()))
				return fileStream.Length;
		}
	}
}
