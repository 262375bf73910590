// Stand-in phone class for prinevio.Droid's PdfGeneratorServiceAndroid (Pdf/PdfGeneratorServiceAndroid.cs), the
// IPdfGenerator the app's container gets from Forms' DependencyService - the summary of a status
// declaration written by SummaryPdfGenerator in the app's temporary PDF folder - and the
// INativePdfHelper that NativePdfHelper (PlatformServiceProxy) hands out: a PDF given as bytes is
// saved in the app's temporary PDF folder under the phone's data folder (after the same free-space
// check), a PDF given by path is copied there, and the phone's PDF viewer opens it - a line on the
// phone's screen names the file - then the completion handler runs, as on Android once the viewer
// has started.
using System;
using System.IO;
using NormeZo.DI;
using NormeZo.IO;
using NormeZo.Localization;
using prinevio.Sources.Exceptions;
using prinevio.Sources.Model.StatusUpdate.Data;
using prinevio.Sources.Model.User;
using prinevio.Sources.Services.Pdf;
using prinevio.Sources.Services.Storage;

namespace StandIn.Phone
{
	public class PdfGeneratorServiceAndroid : IPdfGenerator, INativePdfHelper
	{
		ITempStorageService TempStorage => CrossTempStorageService.Current;

		public string GenerateSummaryPdf(string name, IPeUser user, StatusUpdateConfirmationData confirmationData)
		{
			var localization = DependencyResolver.Current.Resolve<ILocalizationResxProvider>();
			var path = TempStorage.GetFullPathForName(name, TempStorageCategory.Pdf);
			new SummaryPdfGenerator(path, user, confirmationData, localization).CreatePdf();
			return path;
		}

		public void OpenPdf(byte[] content, string name, Action completionHandler = null)
		{
			EnsureAvailableSpaceOrThrow(content.Length);

			var path = GetFilePath(name);
			File.WriteAllBytes(path, content);

			OpenPdf(path, name, completionHandler);
		}

		public void OpenPdf(string path, string name, Action completionHandler = null)
		{
			if (!File.Exists(path))
				return;

			path = EnsureGetTempFile(path);
			StandInPhone.Current.Event("pdf viewer: " + path);
			completionHandler?.Invoke();
		}

		// One MiB of headroom, as on Android.
		void EnsureAvailableSpaceOrThrow(long neededSize)
		{
			var folder = TempStorage.GetFullPathForName("./", TempStorageCategory.Pdf);
			if (CrossDeviceFileSystem.Current.GetAvailableBytes(folder) < neededSize + 1024 * 1024)
				throw new InsufficientAvailableDiskSpaceException();
		}

		// A file outside the PDF folder is copied in (File.Copy overwrites, as on Android).
		string EnsureGetTempFile(string path)
		{
			var newPath = GetFilePath(Path.GetFileName(path));
			if (Path.GetFullPath(path) == Path.GetFullPath(newPath))
				return path;
			File.Copy(path, newPath, true);
			return newPath;
		}

		string GetFilePath(string name) => TempStorage.GetFullPathForName(NormalizeFileName(name), TempStorageCategory.Pdf);

		static string NormalizeFileName(string name) =>
			name.EndsWith(".pdf", StringComparison.CurrentCultureIgnoreCase) ? name : name + ".pdf";
	}
}
