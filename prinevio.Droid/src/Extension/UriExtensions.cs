/*
 * Resolves details of Android URIs through the current activity's ContentResolver: the display
 * name, the MIME type and a file-system path. GetMimeType falls back to the extension of
 * GetFileName's result. GetAbsolutePath falls back from the media "_data" column to the URI's own
 * path when the lookup fails or yields null.
 */
using Android.Content;
using Android.Database;
using Android.Net;
using Android.Provider;
using Android.Webkit;
using Java.IO;
using Java.Net;
using Plugin.CurrentActivity;
using System;
using System.IO;
using NormeZo.LoggerFacade;
using Uri = Android.Net.Uri;

namespace prinevio.Droid.Sources.Extension
{
    public static class UriExtensions
    {
		static readonly ILogger Logger = Log.ForContext("UriExtensions");
		
		public static string GetFileName(this Uri uri)
        {
            var context = CrossCurrentActivity.Current.Activity;
			string name = null;
            // Only content URIs are queried for the DisplayName column; other schemes, or a query
            // that returns no row, fall through to the last segment of the path.
            if (uri.Scheme.Equals("content"))
            {
                var cursor = context.ContentResolver.Query(uri, null, null, null, null);
                try
                {
                    if (cursor?.MoveToFirst() == true)
                        name = cursor.GetString(cursor.GetColumnIndex(OpenableColumns.DisplayName));
                }
                finally
                {
                    cursor?.Close();
                }
            }
            if (name == null)
            {
                name = uri.Path;
                // For a path such as /docs/report.pdf, cutting at the last slash gives report.pdf;
                // a path without a slash is returned whole.
                int cut = name.LastIndexOf('/');
                if (cut != -1)
                    name = name.Substring(cut + 1);
            }
            return name;
        }

        public static string GetMimeType(this Uri uri)
        {
            var context = CrossCurrentActivity.Current.Activity;
			string result = context.ContentResolver.GetType(uri);
            if (result == null)
            {
                MimeTypeMap mimeTypeMap = MimeTypeMap.Singleton;
                // Path.GetExtension returns a leading dot, which is trimmed because the MIME map
                // expects bare extensions such as pdf.
                var extension = Path.GetExtension(GetFileName(uri))?.TrimStart('.');
                result = mimeTypeMap.GetMimeTypeFromExtension(extension);
            }
            return result;
        }

        public static string GetAbsolutePath(this Uri uri)
        {
            var fullpath = uri.ToString();
            string path = null;
			
			if (fullpath.ToLower().StartsWith("file://"))
			{
				path = new Java.IO.File(URI.Create(fullpath)).AbsolutePath;
			}
			else
			{
				try
				{
					// Any exception from the column lookup is logged and swallowed, so the method
					// can still return uri.Path.
					path = uri.GetRealPathForMediaFromURI();
				}
				catch (Exception e)
				{
					Logger.Warn("UriExtensions -> GetAbsolutePath : ", e);
				}
			}
			return path ?? uri.Path;
        }

        public static string GetRealPathForMediaFromURI(this Uri contentUri)
        {
            var context = CrossCurrentActivity.Current.Activity;
			var resolver = context.ContentResolver;
			var projection = new[] { "_data" };
			using (var cursor = resolver.Query(contentUri, projection, null, null, null))
			{
				var columnIndex = cursor.GetColumnIndexOrThrow(projection[0]);
				cursor.MoveToFirst();
				return cursor.GetString(columnIndex);
			}
        }
    }
}
