/*
 * Wraps an Android content URI as an AbstractFileEx, taking its name, path and MIME type from URI
 * extension methods when it is constructed. Reading and size queries go through the current
 * activity's ContentResolver on each call, so they need a live activity. Deletion goes through the
 * stored path as a Java file instead.
 */
using System.IO;
using System.Threading;
using System.Threading.Tasks;

using Android.Content;
using Android.Net;
using Android.OS;

using PCLStorage;

using Plugin.CurrentActivity;
using prinevio.Droid.Sources.Extension;
using prinevio.Sources.Domains.Storage;

namespace prinevio.Droid.Sources.Services.Media
{
    public class AndroidMediaFileEx : AbstractFileEx
    {
        /// <summary>
        /// Kept so that every resolver call after construction can use it.
        /// </summary>
        private readonly Uri _uri;

        public AndroidMediaFileEx(Uri uri) : base(uri.GetFileName(), uri.GetAbsolutePath(), uri.GetMimeType())
        {
            _uri = uri;
        }

        public override Task<Stream> OpenAsync(PCLStorage.FileAccess fileAccess,
            CancellationToken cancellationToken = default(CancellationToken))
        {
            var context = CrossCurrentActivity.Current.Activity;
            ContentResolver resolver = context.ContentResolver;

            Stream stream = resolver.OpenInputStream(_uri);

            return Task.FromResult(stream);
        }

        public override Task<long> GetSizeAsync()
        {
            var context = CrossCurrentActivity.Current.Activity;
            ContentResolver resolver = context.ContentResolver;

            // The size is the descriptor's stat size; the using block closes the descriptor once
            // the value has been read.
            using (ParcelFileDescriptor fileDescriptor = resolver.OpenFileDescriptor(_uri, "r"))
            {
                long statSize = fileDescriptor.StatSize;
                return Task.FromResult(statSize);
            }
        }

        public override Task DeleteAsync(CancellationToken cancellationToken)
        {
            new Java.IO.File(Path).Delete();

            return Task.FromResult(Task.FromResult(0));
        }
    }
}
