/*
 * Generates and opens PDF files on Android and keeps them in the Pdf category of temp storage.
 * GenerateSummaryPdf passes a target path to SummaryPdfGenerator. OpenPdf with bytes checks free
 * space, writes the bytes and then calls the path-based OpenPdf. That overload copies the file
 * into the temp folder, shares it through a FileProvider URI and starts a viewer. When no activity
 * can handle the intent, it shows a popup instead, tracks the user's choice and may open a store
 * page.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Print;
using Plugin.CurrentActivity;
using prinevio.Droid.Sources.Extension;
using prinevio.Sources.Services.Pdf;
using prinevio.Sources.Services.Resource;
using prinevio.Sources.Model.User;
using iTextSharp.text;
using System.IO;
using iTextSharp.text.pdf;
using Android.Webkit;
using prinevio.Sources.Model.StatusUpdate;
using prinevio.Sources.Model.StatusUpdate.Data;
using Android.Graphics;
using Java.Util;
using prinevio.Sources.Pages.StatusUpdate.Utils;
using Android.Graphics.Pdf;
using NormeZo.DI;
using NormeZo.Localization;
using NormeZo.IO;
using prinevio.Sources.Services.Storage;
using Android.Net;
using NormeZo.CrossDevice;
using AndroidX.Core.Content;
using Environment = Android.OS.Environment;
using prinevio.Sources.Services.Popups;
using prinevio.Sources.Pages.Popups.Configuration;
using prinevio.Sources.Res;
using prinevio.Sources.Pages.Popups;
using prinevio.Sources.Analytics.PopupPdfReaderUnavailable;
using prinevio.Sources.Exceptions;

namespace prinevio.Droid.Sources.Pdf
{
    public class PdfGeneratorServiceAndroid : IPdfGenerator, INativePdfHelper, IPdfHelper
    {
		/// <summary>
		/// Opened when the user picks the first popup button.
		/// </summary>
		private const string ADOBE_READER_URL = "https://play.google.com/store/apps/details?id=com.adobe.reader";

		private ITempStorageService TempStorage => CrossTempStorageService.Current;

		public string GenerateSummaryPdf(string name, IPeUser user, StatusUpdateConfirmationData confirmationData)
        {
            var localization = DependencyResolver.Current.Resolve<ILocalizationResxProvider>();
			var fpath = TempStorage.GetFullPathForName(name, TempStorageCategory.Pdf);
			new SummaryPdfGenerator(fpath, user, confirmationData, localization).CreatePdf();
			return fpath;
        }

		public void OpenPdf(byte[] content, string name, Action completionHandler = null)
        {
			// The space check runs before anything is written, so a short disk throws before the
			// file is created.
			EnsureAvailableSpaceOrThrow(content.Length);

			var fpath = GetFilePath(name);
			File.WriteAllBytes(fpath, content);
			
			OpenPdf(fpath, name, completionHandler);
        }

        public async void OpenPdf(string path, string name, Action completionHandler = null)
        {
            Java.IO.File file = new Java.IO.File(path);
            // A missing file returns silently, and completionHandler is not invoked in that case.
            if (!file.Exists())
            {
                return;
            }
            
            // Android Operating system Getting Pdf Path
            file = EnsureGetTempFile(file);
            var intent = MakeOpenPdfIntent(file);

			var context = CrossCurrentActivity.Current.Activity;
			var manager = context.PackageManager;
			// Querying for matching activities first keeps StartActivity from throwing when no
			// installed app can view PDFs.
			var apps = manager.QueryIntentActivities(intent, PackageInfoFlags.Activities);
			if (apps.Count > 0)
			{
				context.StartActivity(intent);
				// completionHandler runs only when a viewer was started, never after the popup.
				completionHandler?.Invoke();
			}
			else
			{
				var tracker = DependencyResolver.Current.Resolve<PopupPdfReaderUnavailableTracker>();

				var configuration = new PopupConfiguration("illustration_error_popup_man.png",
									AppResources.NoPdfViewerPopupTitle,
									AppResources.NoPdfViewerPopupMessage,
									new string[] { AppResources.NoPdfViewerPopupPlayStoreButton,
												   AppResources.NoPdfViewerPopupOkButton });
				var popupResult = await DependencyResolver.Current.Resolve<IPopupService>().ShowImagePopup(configuration);
				// Cross records a dismissal, FirstButton records the store choice and opens
				// ADOBE_READER_URL, and any other result does nothing.
				switch (popupResult)
				{
					case PopupResult.Cross:
						tracker.Dismiss();
						break;
					case PopupResult.FirstButton:
						tracker.GoToStore();
						CrossDeviceService.Device.OpenUrl(ADOBE_READER_URL, false);
						break;
					default:
						break;
				}
			}
        }

        private void EnsureAvailableSpaceOrThrow(long neededSize)
        {
			var localpath = TempStorage.GetFullPathForName("./", TempStorageCategory.Pdf);
			// One extra megabyte of headroom is required, so a 500,000-byte PDF needs at least
			// 1,548,576 free bytes.
			if (CrossDeviceFileSystem.Current.GetAvailableBytes(localpath) < neededSize + 1024 * 1024)
				throw new InsufficientAvailableDiskSpaceException();
        }

		private Java.IO.File EnsureGetTempFile(Java.IO.File file)
        {
			if (file == null)
				return null;

			var newpath = GetFilePath(file.Name);
			// A file that already sits at its normalized temp path is returned as is, so no file
			// is copied onto itself.
			if (file.AbsolutePath == newpath)
				return file;

			// File.Copy overwrites, so an existing file with the same name in the temp
			// folder is replaced.
			File.Copy(file.AbsolutePath, newpath, true);
			return new Java.IO.File(newpath);
        }

        public Intent MakeOpenPdfIntent(Java.IO.File file)
        {
            Intent pdfIntent = new Intent(Intent.ActionView);

			var ctx = Android.App.Application.Context;
			// The authority is the package name plus .fileprovider, so it must match the provider
			// declared for the app.
			Android.Net.Uri pdfUri = FileProvider.GetUriForFile(ctx, ctx.PackageName + ".fileprovider", file);

			pdfIntent.SetDataAndType(pdfUri, "application/pdf");
            pdfIntent.SetFlags(ActivityFlags.ClearTop); // To Remove all previous acitivites BackStack
			pdfIntent.AddFlags(ActivityFlags.GrantReadUriPermission); // Grant permission to read uri

			return pdfIntent;
        }

		private string GetFilePath(string name)
        {
            return TempStorage.GetFullPathForName(NormalizeFileName(name), TempStorageCategory.Pdf);
        }

		private string NormalizeFileName(string name)
		{
			// The comparison ignores case, so report.PDF is kept as is while report becomes
			// report.pdf.
			if (!name.EndsWith(".pdf", StringComparison.CurrentCultureIgnoreCase))
				return name + ".pdf";
			return name; 
		}
	}
}
