/*
 * Runs one pick at a time. PickAndImport starts FilePickerActivity, subscribes to its static
 * events and returns a task that completes with the imported copy, or with null on cancel or
 * failure. The constructor points the activity's copy folder at the shared storage temp folder and
 * empties that folder in the background without waiting for it.
 */
using Android.App;
using Android.Content;
using Java.IO;
using PCLStorage;
using System;
using System.Threading.Tasks;
using NormeZo.FilePicker.Internal;
using NormeZo.FilePicker.Extension;
using System.Linq;

namespace NormeZo.FilePicker {
	public class FilePickerService : IFilePickerService {
		readonly Context _context;
		private TaskCompletionSource<IPickedFile> _currentTcs;


		public FilePickerService() {
			_context = Application.Context;
			FilePickerActivity.DestFolderPath = AndroidFilePickerStorage.Current.TempDir.AbsolutePath;

			Task.Run(() => {
				CleanUp();
			});


		}
		public bool IsAvailable => true;
		public string TempPath => AndroidFilePickerStorage.Current.TempDir.AbsolutePath;

		public Task<IPickedFile> PickAndImport(FilePickerOptions opts = null) {
			// BeginPick runs first, so a second call while a pick is pending throws before any
			// intent is built.
			BeginPick();
			if(opts == null)
				opts = FilePickerOptions.Defaults;
			try {
				var intent = new Intent(_context, typeof(FilePickerActivity));
				// Starting an activity from the application context rather than an activity needs
				// the NewTask flag.
				intent.SetFlags(ActivityFlags.NewTask);
				if(opts.MimeTypes != null)
					intent.PutExtra("android.intent.extra.MIME_TYPES", opts.MimeTypes.ToArray());
				intent.SetAction(Intent.ActionGetContent);
				// Each handler removes both handlers, so whichever event fires first ends this
				// pick and later events from the activity do not reach it.
				FilePickerActivity.FilePickCancelled += HandlePickCancelled;
				FilePickerActivity.FilePicked += HandleFilePickedWithImport;
				_context.StartActivity(intent);

			} catch(Exception ex) {
				// A failure to start the activity resolves the task with null, the same result as
				// a cancel.
				EndPickWith(null);
			}

			return _currentTcs.Task;
		}

		public void CleanUp() {
			AndroidFilePickerStorage.Current.CleanUp();
		}

		void BeginPick() {
			if(_currentTcs != null && !_currentTcs.Task.IsCompleted)
				throw new InvalidOperationException("Another pick operation is already running");
			_currentTcs = new TaskCompletionSource<IPickedFile>();
		}

		void EndPickWith(IPickedFile file) {
			if(_currentTcs == null)
				return;
			// TrySetResult ignores any completion after the first one.
			bool result = _currentTcs.TrySetResult(file);
		}

		void HandlePickCancelled(object sender, EventArgs e) {
			FilePickerActivity.FilePickCancelled -= HandlePickCancelled;
			FilePickerActivity.FilePicked -= HandleFilePickedWithImport;
			EndPickWith(null);
		}
		void HandleFilePickedWithImport(object sender, FilePickedEventArgs e) {
			FilePickerActivity.FilePickCancelled -= HandlePickCancelled;
			FilePickerActivity.FilePicked -= HandleFilePickedWithImport;
			EndPickWith(e.PickedFile);
		}
	}
}
