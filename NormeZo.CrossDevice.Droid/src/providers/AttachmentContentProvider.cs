/*
 * Shares files from a cache subfolder with other apps, as read-only descriptors opened through
 * content URIs under this app's authority. OnCreate builds the matcher that OpenFile and GetType
 * check first; a URI it rejects makes OpenFile throw and GetType return null. The folder is set up
 * through CreateOrEmptyDir on the first AttachmentsDir read made while an activity exists. Insert,
 * Query, Update and Delete change nothing.
 */
using Android.Content;
using Android.Database;
using Android.Net;
using Android.OS;
using Android.Webkit;
using Java.IO;
using System;
using NormeZo.CrossDevice;
using NormeZo.CrossDevice.Extensions;
using NormeZo.Utils.Droid;
using AndroidFile = Java.IO.File;
using Uri = Android.Net.Uri;

namespace normezo.crossdevice.providers
{
	/// <summary>
	/// this content provider allows the app package to share private files with other apps/packages
	/// </summary>
	public class AttachmentContentProvider : ContentProvider
	{
		public static readonly string Authority = CrossDeviceService.AppInfo.GetAppPackageName() + ".providers.AttachmentContentProvider";

		private const string ATTACHMENTS_PATH = "mail_attachments";
		private const int CODE = 777;

		private UriMatcher _uriMatcher;
		/// <summary>
		/// Static and cached: it stays null until it is read while an activity exists, and later
		/// reads reuse it.
		/// </summary>
		private static AndroidFile _attachmentsDir;
		public static AndroidFile AttachmentsDir
		{
			get
			{
				if (_attachmentsDir == null && PlatformUtils.Activity != null)
				{
					_attachmentsDir = new AndroidFile(PlatformUtils.Context.CacheDir, ATTACHMENTS_PATH);
					_attachmentsDir.CreateOrEmptyDir();
				}
				return _attachmentsDir;
			}
		}

		public override bool OnCreate()
		{
			_uriMatcher = new UriMatcher(UriMatcher.NoMatch);
			// "*" matches a single path segment, so a nested path such as a/b.pdf gets NoMatch.
			_uriMatcher.AddURI(Authority, "*", CODE);
			return true;
		}

		public override ParcelFileDescriptor OpenFile(Uri uri, string mode)
		{
			if (_uriMatcher.Match(uri) != CODE)
			{
				throw new System.IO.FileNotFoundException("Unsupported uri: " + uri.ToString());
			}
			
			AndroidFile file = new AndroidFile(AttachmentsDir, uri.LastPathSegment);

			// Canonical paths resolve "..", so a segment that lands outside the folder throws
			// instead of being opened.
			if (!file.CanonicalPath.StartsWith(AttachmentsDir.CanonicalPath, StringComparison.InvariantCulture))
			{
				throw new Java.Lang.IllegalArgumentException();
			}

			return ParcelFileDescriptor.Open(file, ParcelFileMode.ReadOnly);
		}

		public override int Delete(Uri uri, string selection, string[] selectionArgs)
		{
            return 0;
		}

		public override string GetType(Uri uri)
		{
			if (_uriMatcher.Match(uri) == CODE)
			{
				var extension = uri.LastPathSegment;
				// Takes the text after the last dot, so "report.pdf" gives "pdf". With no dot,
				// LastIndexOf returns -1 and the whole name is looked up.
				return MimeTypeMap.Singleton.GetMimeTypeFromExtension(extension.Substring(extension.LastIndexOf(".", StringComparison.CurrentCultureIgnoreCase) + 1));
			}

			return null;
		}

		public override Uri Insert(Uri uri, ContentValues values)
		{
			return null;
		}

		public override ICursor Query(Uri uri, string[] projection, string selection, string[] selectionArgs, string sortOrder)
		{
			return null;
		}

		public override int Update(Uri uri, ContentValues values, string selection, string[] selectionArgs)
		{
			return 0;
		}
	}
}
