/*
 * Base for file objects that carry a name, path and media type and expose their content only
 * through a stream from OpenAsync, which subclasses must supply. GetSizeAsync is built on that
 * stream, while delete, rename and move throw NotImplementedException unless a subclass overrides
 * them. The parameterless constructor leaves all three properties null until a subclass sets them
 * through the protected setters.
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using PCLStorage;

using FileAccess = PCLStorage.FileAccess;

namespace prinevio.Sources.Domains.Storage
{
    public abstract class AbstractFileEx : IFileEx, IFile
    {
        public AbstractFileEx() { }

        public AbstractFileEx(string fileName, string path, string mediaType)
        {
            Name = fileName;
            Path = path;
            MediaType = mediaType;
        }

        public virtual Task DeleteAsync(CancellationToken cancellationToken = new CancellationToken()) =>
            throw new NotImplementedException();

        public virtual Task RenameAsync(string newName, NameCollisionOption collisionOption = NameCollisionOption.FailIfExists,
            CancellationToken cancellationToken = new CancellationToken()) =>
                throw new NotImplementedException();

        public virtual Task MoveAsync(string newPath, NameCollisionOption collisionOption = NameCollisionOption.ReplaceExisting,
            CancellationToken cancellationToken = new CancellationToken()) =>
                throw new NotImplementedException();

        /// <summary>
        /// Opens a read stream and returns its Length, disposing the stream before returning; a
        /// stream that cannot report Length makes this throw.
        /// </summary>
        public virtual async Task<long> GetSizeAsync()
        {
            long length;
            using (var inputStream = await OpenAsync(FileAccess.Read).ConfigureAwait(false))
                length = inputStream.Length;
            return length;
        }
        public abstract Task<Stream> OpenAsync(FileAccess fileAccess,
            CancellationToken cancellationToken = new CancellationToken());

        public string Name { get; protected set; }

        public string Path { get; protected set; }

        public string MediaType { get; protected set; }
    }
}
