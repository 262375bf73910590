/*
 * Extension methods that derive a display name, MIME type and file-system path from an Android
 * Uri. Each asks the content resolver first and falls back to the Uri's own path text.
 * GetFileNameWithExt builds on GetFileName and GetMimeType, and GetMimeType in turn guesses from
 * the extension of GetFileName when the resolver reports no type.
 */
using Android.Content;
using Android.Database;
using Android.Webkit;
using Android.Provider;
using System;
using System.IO;
using System.Text;
using Java.Net;
using Java.IO;
using Android.App;

namespace NormeZo.FilePicker.Extension {

	public static class UriExtensions {


		/// <summary>
		/// Gets the name of the file of a Uri
		/// <para>Must be a real local File Uri </para>
		///<see href="http://developer.android.com/guide/topics/providers/document-provider.html"/>
		/// </summary>
		/// <returns>The file name.</returns>
		/// <param name="uri">URI.</param>
		public static string GetFileName(this Android.Net.Uri uri) {
			var contentResolver = Application.Context.ContentResolver;
			String result = null;
			// Only content URIs are queried, and only the DisplayName column of the first row is
			// read.
			if(uri.Scheme.Equals("content")) {
				ICursor cursor = contentResolver.Query(uri, null, null, null, null);
				try {
					if(cursor != null && cursor.MoveToFirst()) {
						result = cursor.GetString(cursor.GetColumnIndex(OpenableColumns.DisplayName));
					}
				} finally {
					cursor?.Close();
				}
			}
			if(result == null) {
				// Falls back to the last path segment, so "/storage/docs/a.pdf" gives "a.pdf"; a
				// path with no slash is returned whole.
				result = uri.Path;
				int cut = result.LastIndexOf('/');
				if(cut != -1) {
					result = result.Substring(cut + 1);
				}
			}
			return result;
		}


		public static string GetFileNameWithExt(this Android.Net.Uri uri) {
			var fileName = GetFileName(uri);
			if(fileName == null) return null;
			var mimeType = GetMimeType(uri);
			if(mimeType == null) return fileName;
			// For example, "report" with "application/pdf" gets ".pdf" here, does not end with it,
			// and is returned as "report.pdf".
			var expectedExt = "." + MimeTypeMap.Singleton.GetExtensionFromMimeType(mimeType);
			// actual file name ends with the expected extension
			if(fileName.EndsWith(expectedExt, StringComparison.CurrentCultureIgnoreCase)) return fileName;
			// just one exception, allow .jpg for jpeg
			if(fileName.EndsWith(".jpg", StringComparison.CurrentCultureIgnoreCase) && expectedExt.Equals(".jpeg", StringComparison.CurrentCultureIgnoreCase)) return fileName;
			return fileName + expectedExt;
		}

		public static string GetMimeType(this Android.Net.Uri uri) {
			var contentResolver = Application.Context.ContentResolver;
			var mimeType = contentResolver.GetType(uri);
			if(mimeType == null) {
				// Path.GetExtension keeps the dot, so "a.png" gives ".png", which becomes "png"
				// before the MIME map lookup.
				var extension = Path.GetExtension(uri.GetFileName());
				if(extension.Length > 0) extension = extension.Substring(1); //remove .
				mimeType = MimeTypeMap.Singleton.GetMimeTypeFromExtension(extension);
			}
			return mimeType;
		}
		public static string GetAbsolutePath(this Android.Net.Uri uri) {
			var uriString = uri.ToString();

			string path = null;
			// A file: URI is turned into a path by Java's File, while any other scheme asks the
			// media store.
			if(uriString.ToLower().StartsWith("file:/", StringComparison.InvariantCulture)) {
				path = new Java.IO.File(URI.Create(uriString)).AbsolutePath;
			} else {

				// might fail in cases like, media files fetched from downloads folder etc.
				try {
					path = uri.GetRealPathForMediaFromURI();
				} catch {

				}
			}
			// When the media store query throws or finds nothing, the Uri's own Path is used
			// instead.
			return path ?? uri.Path;

		}

		/// <summary>
		/// Queries the media store's data column for the Uri and returns the value in the first
		/// row.
		/// </summary>
		public static string GetRealPathForMediaFromURI(this global::Android.Net.Uri contentUri) {
			string[] proj = { global::Android.Provider.MediaStore.Images.ImageColumns.Data };
			var contentResolver = Application.Context.ContentResolver;
			using(ICursor cursor = contentResolver.Query(contentUri, proj, null, null, null)) {
				int column_index = cursor.GetColumnIndexOrThrow(proj[0]);
				cursor.MoveToFirst();
				return cursor.GetString(column_index);
			}
		}
	}
}
