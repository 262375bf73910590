/*
 * Copies picked content into a folder and manages cache folders. CopyToFile wraps a Uri in an
 * AndroidPickedFile, and CopyFile streams that file into the destination folder, then returns a
 * new picked file that points at the local copy. GetCacheDir and DeleteAllFiles back the storage
 * temp folder.
 */
using Android.Content;
using Android.Content.Res;
using Android.Database;
using Android.Webkit;
using Java.IO;
using PCLStorage;
using System;
using System.IO;
using System.Threading.Tasks;
using NormeZo.FilePicker.Extension;
using static Android.Provider.DocumentsContract;

namespace NormeZo.FilePicker.Internal {
	public static class IOUtils {
		public static Task<IPickedFile> CopyToFile(this Android.Net.Uri uri, string destFolderPath) {
			var file = new AndroidPickedFile(uri);
			return file.CopyFile(destFolderPath);
		}


		public static async Task<IPickedFile> CopyFile(this IPickedFile fileIn, string destFolderPath) {
			// Only the last segment of the name is used, so "../x.txt" becomes "x.txt".
			var fileName = Path.GetFileName(fileIn.Name ?? "");
			var destPath = Path.Combine(destFolderPath, fileName);
			// The trailing separator keeps a sibling such as "/cache/fp2" from passing as being
			// inside "/cache/fp"; for example, "a.pdf" in "/cache/fp" resolves to
			// "/cache/fp/a.pdf" and passes the check, while an empty name is rejected.
			var baseDir = Path.GetFullPath(string.IsNullOrEmpty(destFolderPath) ? "." : destFolderPath).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
			if(string.IsNullOrEmpty(fileName) || !Path.GetFullPath(destPath).StartsWith(baseDir, StringComparison.Ordinal))
				throw new System.IO.IOException("Invalid file name: " + fileIn.Name);
			long fileSize = -1;

			await Task.Run(async () => {
				using(var streamIn = await fileIn.OpenAsync(PCLStorage.FileAccess.Read)) {
					// Create truncates, so overwriting a longer file with the same name
					// leaves no old tail.
					using(var streamOut = System.IO.File.Create(destPath)) {
						fileSize = await CopyStream(streamIn, streamOut);
					}
				}


			});

			// The result is built from the copy's file: URI, so its Path is the local absolute
			// path and its Size is the byte count from CopyStream, while the MIME type carries
			// over from the source.
			using(var javaFile = new Java.IO.File(destPath)) {
				var file = new NormeZo.FilePicker.AndroidPickedFile(Android.Net.Uri.Parse(javaFile.ToURI().ToString()), fileSize, fileIn.MimeType);
				return file;
			}
		}


		/// <summary>
		/// Copies in 8 KiB chunks and returns the total number of bytes written; it neither rewinds
		/// nor disposes either stream.
		/// </summary>
		public static async Task<long> CopyStream(Stream input, Stream output) {
			byte[] buffer = new byte[8 * 1024];
			long size = 0;
			int len;
			while((len = await input.ReadAsync(buffer, 0, buffer.Length)) > 0) {
				await output.WriteAsync(buffer, 0, len);
				size += len;
			}
			return size;
		}

		public static Java.IO.File GetCacheDir(string dirName, bool useExternal, bool create = true) {
			// The folder is picked from the external or internal cache, and Mkdirs runs on every
			// call.
			var dir = useExternal ? Android.App.Application.Context.ExternalCacheDir : Android.App.Application.Context.CacheDir;
			var tempDir = new Java.IO.File(dir, dirName ?? "");
			tempDir.Mkdirs();
			return tempDir;


		}

		/// <summary>
		/// A missing folder is a no-op; the recursion deletes files at every depth but leaves all
		/// subfolders in place.
		/// </summary>
		public static void DeleteAllFiles(Java.IO.File dir) {
			if(!dir.Exists())
				return;
			var files = dir.ListFiles();
			foreach(var file in files) {
				if(file.IsDirectory)
					DeleteAllFiles(file);
				else if(file.Exists())
					file.Delete();
			}
		}


	}
}
