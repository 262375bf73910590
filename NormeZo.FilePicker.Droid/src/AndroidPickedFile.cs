/*
 * Describes a picked file by name, path, MIME type and size, and reads its content through the
 * app's content resolver using the stored Uri. The Uri constructor fills every field from the Uri
 * through the UriExtensions methods, while the four-value constructor leaves Uri null, so the
 * stream methods and CalculateSize need an instance built from a Uri.
 */
using System;
using PCLStorage;
using System.Threading.Tasks;
using System.IO;
using Android.Net;
using NormeZo.FilePicker;
using NormeZo.FilePicker.Extension;

namespace NormeZo.FilePicker {

	public class AndroidPickedFile : IPickedFile {

		public Android.Net.Uri Uri { get; private set; }

		public string Name { get; private set; }

		public string Path { get; private set; }

		public string MimeType { get; private set; }

		public long Size { get; private set; }


		public AndroidPickedFile(string fileName, string path, string mimeType, long size) {
			Name = fileName;
			Path = path;
			MimeType = mimeType;
			Size = size;
		}


		/// <summary>
		/// Name gets an extension added when the MIME type calls for one, Path comes from the file
		/// URI or the media store, and a given MIME type wins over a lookup; Size stays -1 unless a
		/// caller passes one or CalculateSize runs.
		/// </summary>
		public AndroidPickedFile(Android.Net.Uri uri, long size = -1, string mimeType = null)
			: this(uri.GetFileNameWithExt(), uri.GetAbsolutePath(), mimeType ?? uri.GetMimeType(), size) {
			Uri = uri;
		}

		/// <summary>
		/// The stream is opened synchronously and handed back as an already completed task; the
		/// caller owns the stream and must dispose it.
		/// </summary>
		public Task<Stream> OpenAsync(PCLStorage.FileAccess fileAccess, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken)) {
			var context = Android.App.Application.Context;
			var contentResolver = context.ContentResolver;
			return Task.FromResult(contentResolver.OpenInputStream(Uri));
		}

		/// <summary>
		/// Reads Stream.Length where the resolver's stream reports a length, otherwise counts the
		/// bytes; the result also overwrites Size.
		/// </summary>
		public long CalculateSize() {
			using(var stream = GetInputStream()) {
				if (stream.CanSeek) {
					Size = stream.Length;
					return Size;
				}
				// Fallback for non-seekable streams: the whole stream is read in 80 KiB chunks, so
				// a 200,000-byte stream takes reads of 81920, 81920 and 36160 bytes, and then a
				// read of 0 ends the loop.
				long total = 0;
				var buffer = new byte[81920];
				int read;
				while ((read = stream.Read(buffer, 0, buffer.Length)) > 0) {
					total += read;
				}
				Size = total;
				return Size;
			}

		}

		public Task DeleteAsync(System.Threading.CancellationToken cancellationToken) {
			// Works on the Path string as a file on disk, not through the content resolver.
			new Java.IO.File(Path).Delete();
			return Task.FromResult(Task.FromResult(0));
		}

		public Stream GetInputStream() {
			var context = Android.App.Application.Context;
			var contentResolver = context.ContentResolver;
			return contentResolver.OpenInputStream(Uri);
		}

		public Task MoveAsync(string newPath, NameCollisionOption collisionOption = NameCollisionOption.ReplaceExisting, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken)) {
			throw new NotImplementedException();
		}



		public Task RenameAsync(string newName, NameCollisionOption collisionOption = NameCollisionOption.FailIfExists, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken)) {
			throw new NotImplementedException();
		}

		public override string ToString() {
			return Name;
		}
	}


}
