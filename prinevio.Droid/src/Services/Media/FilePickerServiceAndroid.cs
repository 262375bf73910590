/*
 * Lets the user pick one file through the system chooser and returns it as a copy in temp storage.
 * Pick registers this object with the current activity under request code 1000 and returns a task.
 * The activity later calls OnActivityResult, which unregisters this object, copies the chosen
 * content into the temp category and completes the task. Both calls share the task source and the
 * pending flag, so only one pick runs at a time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Android.App;
using Android.Content;
using Android.Database;
using Android.OS;
using Android.Provider;
using Android.Webkit;

using Plugin.CurrentActivity;

using prinevio.Droid.Sources.Activities;
using prinevio.Droid.Sources.Extension;
using prinevio.Sources.Domains.Storage;
using prinevio.Sources.Services.Media;
using prinevio.Sources.Services.Storage;

using IntentFlags = Android.Content.ActivityFlags;
using System.IO;
using Java.IO;

namespace prinevio.Droid.Sources.Services.Media
{
    public class FilePickerServiceAndroid : IFilePickerService, IActivityResultHandler
    {
        private const int ACTIVITY_REQ_CODE = 1000;

        public string TempCategory { get; set; } = "misc";

        private bool _pickPending;
        private TaskCompletionSource<IFileEx> _tcs;

        public FilePickerServiceAndroid()
        {
        }

        public bool IsAvailable
        {
            get => true;
        }

        public Task<IFileEx> Pick(IEnumerable<string> mimeTypes = null)
        {
            // A second call while a pick is still open gets the same task instead of starting
            // another chooser.
            if (_pickPending && _tcs != null)
            {
                return _tcs.Task;
            }

            var activity = CrossCurrentActivity.Current.Activity as IActivityResultReceiver;
            if (activity == null)
            {
                throw new InvalidOperationException("no valid receiver activity was found");
            }

            _pickPending = true;
            _tcs = new TaskCompletionSource<IFileEx>();

            var intent = new Intent();
            intent.SetType("*/*");

            if (mimeTypes != null)
            {
                intent.PutExtra(Intent.ExtraMimeTypes, mimeTypes.ToArray());
            }

            intent.PutExtra(Intent.ExtraAllowMultiple, false);
            intent.SetAction(Intent.ActionGetContent);

            activity.AddHandler(this, ACTIVITY_REQ_CODE);
            CrossCurrentActivity.Current.Activity.StartActivityForResult(
                Intent.CreateChooser(intent, "Select..."), ACTIVITY_REQ_CODE);

            return _tcs.Task;
        }

        public async void OnActivityResult(Activity activity, int requestCode, Result resultCode, Intent data)
        {
            // remove activity handler
            if (activity is IActivityResultReceiver receiver)
            {
                receiver.RemoveHandler(ACTIVITY_REQ_CODE);
            }

            try
            {
                var fileEx = default(IFileEx);

                // Ok with data yields the temp copy, Canceled cancels the task, and any other
                // outcome completes it with null.
                if (resultCode == Result.Ok && data != null)
                {
                    fileEx = await CopyToTemp(data.Data);
                    _tcs.SetResult(fileEx);
                }
                else if (resultCode == Result.Canceled)
                {
                    _tcs.SetCanceled();
                }
                else
                {
                    _tcs.SetResult(null);
                }
            }
            catch (Exception e)
            {
                // A failed copy becomes the task's exception rather than escaping this async void
                // callback.
                _tcs.SetException(e);
            }

            // Cleared only after the task is completed, so that a new Pick can start.
            _pickPending = false;
        }

        private async Task<IFileEx> CopyToTemp(Android.Net.Uri uri)
        {
            var fIn = new AndroidMediaFileEx(uri);

            var fileName    = GetLocalFileName(fIn.Name);
            var tmpPath     = CrossTempStorageService.Current.GetFullPathForName(fileName, TempCategory);

            // The copy runs on the thread pool. The result wraps a file URI of the copy, so later
            // reads and size queries go to the temp file rather than the picked content.
            await Task.Run(async () =>
            {
                using (var inputStream = await fIn.OpenAsync(PCLStorage.FileAccess.Read))
                using (var outputStream = new FileStream(tmpPath, FileMode.Create))
                {
                    await CopyStream(inputStream, outputStream);
                }
            });

            using (var file = new Java.IO.File(tmpPath))
            {
                return new AndroidMediaFileEx(Android.Net.Uri.Parse(file.ToURI().ToString()));
            }
        }

        private static string GetLocalFileName(string name)
        {
            // Strips any directory part, so "a/b/photo.jpg" becomes "photo.jpg" and the copy stays
            // inside the temp category.
            var fileName = System.IO.Path.GetFileName(name);
            if (fileName == "." || fileName == "..")
            {
                throw new InvalidOperationException("the selected file has no usable name");
            }

            return fileName;
        }

        private static async Task CopyStream(Stream input, Stream output)
        {
            var buffer = new byte[8192];

            // Reads until ReadAsync returns 0; for 20000 bytes this writes 8192, 8192 and then
            // 3616.
            for (int bytesRead; (bytesRead = await input.ReadAsync(buffer, 0, buffer.Length)) > 0;)
            {
                await output.WriteAsync(buffer, 0, bytesRead);
            }
        }
    }
}
