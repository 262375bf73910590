// Stand-in for PCLStorage: the text helpers on IFile the project calls.
using System.IO;
using System.Threading.Tasks;

namespace PCLStorage
{
	public static class FileExtensions
	{
		public static async Task<string> ReadAllTextAsync(this IFile file)
		{
			using (var stream = await file.OpenAsync(FileAccess.Read).ConfigureAwait(false))
			using (var reader = new StreamReader(stream))
				return await reader.ReadToEndAsync().ConfigureAwait(false);
		}

		// Replaces the file's whole content.
		public static async Task WriteAllTextAsync(this IFile file, string contents)
		{
			using (var stream = await file.OpenAsync(FileAccess.ReadAndWrite).ConfigureAwait(false))
			{
				stream.SetLength(0);
				using (var writer = new StreamWriter(stream))
					await writer.WriteAsync(contents).ConfigureAwait(false);
			}
		}
	}
}
