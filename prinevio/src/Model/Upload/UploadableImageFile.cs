/*
 * Wraps a picked MediaFile so it can be handled as a storage file: the name and path come from the
 * media file, and both the size and the opened content are read through MediaFile.GetStream().
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Plugin.Media.Abstractions;
using PCLStorage;
using prinevio.Sources.Extensions;
using prinevio.Sources.Domains.Storage;


namespace prinevio.Sources.Model.Upload
{
    public class UploadableImageFile : AbstractFileEx, IDisposable
    {
        public UploadableImageFile(MediaFile mediaFile, string mediaType, string name = null)
        {
            MediaFile = mediaFile;
            MediaType = mediaType;
            // A null name falls back to the media file's own name.
            Name = name ?? mediaFile.GetName();
            Path = MediaFile.Path;
        }

        public MediaFile MediaFile { get; private set; }

        public void Dispose()
        {
            MediaFile?.Dispose();
        }

        public override Task<long> GetSizeAsync()
        {
            // The stream is only opened to read Length, and it is disposed before the
            // already-completed task is returned.
            using (var stream = MediaFile.GetStream())
            {
                return Task.FromResult(stream.Length);
            }
        }

        public override Task<Stream> OpenAsync(PCLStorage.FileAccess fileAccess, CancellationToken cancellationToken = default(CancellationToken))
        {
            // The access mode and cancellation token are not used.
            return Task.FromResult(MediaFile.GetStream());
        }
    }
}
