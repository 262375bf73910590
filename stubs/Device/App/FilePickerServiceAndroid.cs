// Stand-in phone class for prinevio.Droid's FilePickerServiceAndroid (Services/Media/FilePickerServiceAndroid.cs),
// the IFilePickerService behind the app's CrossFilePicker (PlatformServiceProxy): the phone's file
// chooser is a dialog asking the person at the phone for the path of a file on this machine (as the
// gallery in Hardware.cs); the file is copied into the app's temporary folder and the copy is the
// file picked, its type from its extension. Backing out of the chooser cancels the pick; a second
// pick while one is pending gets the same one.
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.StaticFiles;
using prinevio.Sources.Domains.Storage;
using prinevio.Sources.Services.Media;
using prinevio.Sources.Services.Storage;
using FileAccess = PCLStorage.FileAccess;

namespace StandIn.Phone
{
	public class FilePickerServiceAndroid : IFilePickerService
	{
		static readonly FileExtensionContentTypeProvider MimeTypes = new FileExtensionContentTypeProvider();

		Task<IFileEx> _pending;

		public bool IsAvailable => true;

		public Task<IFileEx> Pick(IEnumerable<string> mimeTypes = null)
		{
			if (_pending != null && !_pending.IsCompleted)
				return _pending;
			return _pending = PickFile(mimeTypes);
		}

		async Task<IFileEx> PickFile(IEnumerable<string> mimeTypes)
		{
			var path = await Hardware.AskFile(StandInPhone.Current, "file chooser", "Select...",
				mimeTypes == null ? "a file" : "a file (" + string.Join(", ", mimeTypes) + ")");
			if (path == null)
				throw new TaskCanceledException();

			var copy = CrossTempStorageService.Current.GetFullPathForName(Path.GetFileName(path), TempStorageCategory.Default);
			await Task.Run(() => File.Copy(path, copy, true));
			return new PickedFile(copy);
		}

		sealed class PickedFile : AbstractFileEx
		{
			public PickedFile(string path) : base(System.IO.Path.GetFileName(path), path, MimeTypes.TryGetContentType(path, out var type) ? type : null)
			{
			}

			public override Task<Stream> OpenAsync(FileAccess fileAccess, CancellationToken cancellationToken = default) =>
				Task.FromResult<Stream>(File.OpenRead(Path));

			public override Task<long> GetSizeAsync() => Task.FromResult(new FileInfo(Path).Length);

			public override Task DeleteAsync(CancellationToken cancellationToken = default)
			{
				File.Delete(Path);
				return Task.CompletedTask;
			}
		}
	}
}
