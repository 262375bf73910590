/*
 * Wraps another upload service and caches its read calls, storing each call's task under a key
 * made of the method name and its arguments through ResolveAsyncCache. Conversion calls always go
 * straight through to the wrapped service. A successful save or archive, and the end of the
 * session, drop the cached list, context, converted-document and new-status entries.
 * OnCacheChanged links the lists and the new-status results so that a change in one invalidates
 * the other.
 */
using NormeZo.Cache;
using NormeZo.Utils.Extensions.Objects;
using GalaSoft.MvvmLight.Messaging;
using NodaTime;
using SeldeTo.GED;
using prinevio.Sources.Messaging;
using prinevio.Sources.Model.Upload.Data;
using prinevio.Sources.Services.Upload.Dto;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace prinevio.Sources.Services.Upload
{
    public class CachedUploadService : SessionAwareCachedService, IUploadService
    {
        private readonly IUploadService _baseService;

        public CachedUploadService(IUploadService baseService, ICache cache, IMessenger messenger) : base(cache, messenger)
        {
            _baseService = baseService;
        }

        public override void OnSessionEnded(UserSessionDidEnd message)
        {
            Clear();
        }

        public Task<UploadSummaryListDto> DocumentsList(int index, bool isArchived = false, CancellationToken cancellationToken = default)
        {
            // A CancellationToken prints as its type name, so calls that differ only by token
            // share one entry; index 2, not archived gives
            // "DocumentsList_2_False_System.Threading.CancellationToken".
            var key = $"{nameof(DocumentsList)}_{index}_{isArchived}_{cancellationToken}";
            return ResolveAsyncCache(key, () => _baseService.DocumentsList(index, isArchived, cancellationToken));
        }

        public Task<UploadDto> GetDocument(string idDocument)
        {
            var key = $"{nameof(GetDocument)}_{idDocument}";
            return ResolveAsyncCache(key, () => _baseService.GetDocument(idDocument));
        }

        public Task<UploadConversionDto> ConvertFiles(IList<IUploadableFile> files, CancellationToken cancellationToken = default)
        {
            return _baseService.ConvertFiles(files, cancellationToken);
        }

        public Task<UploadConversionStatusDto> ConversionStatus(UploadConversionData conversionData, CancellationToken cancellationToken = default)
        {
            return _baseService.ConversionStatus(conversionData, cancellationToken);
        }

        public async Task<bool> SaveConversion(UploadConversionData conversionData, CancellationToken cancellationToken = default)
        {
            var isSaved = await _baseService.SaveConversion(conversionData, cancellationToken);
            // Only a successful save clears cached entries; a false result leaves the cache as it
            // was.
            if(isSaved) Clear();
            return isSaved;
        }

        public Task<UploadDto> GetConvertedDocument(string conversionId)
        {
            var key = $"{nameof(GetConvertedDocument)}_{conversionId}";
            return ResolveAsyncCache(key, () => _baseService.GetConvertedDocument(conversionId));
        }

        public Task<List<UploadContextDescriptionDto>> ContextList(IEnumerable<string> contextCodes = null, CancellationToken cancellationToken = default)
        {
            // A null code list gives the key "ContextList_", an empty list gives "ContextList_[]"
            // and codes A, B give "ContextList_[A,B]", so null and empty are cached apart and code
            // order matters.
            var codes = contextCodes == null ? string.Empty : $"[{string.Join(",", contextCodes)}]";
            var key = $"{nameof(ContextList)}_{codes}";
            return ResolveAsyncCache(key, () => _baseService.ContextList(contextCodes, cancellationToken));
        }

        public Task<bool> HasDocumentWithNewStatus(CancellationToken cancellationToken = default)
        {
            var key = $"{nameof(HasDocumentWithNewStatus)}_{cancellationToken.ToString()}";
            return ResolveAsyncCache(key, () => _baseService.HasDocumentWithNewStatus(cancellationToken));
        }

        public async Task<bool> Archive(string idDocument)
        {
            var isArchived = await _baseService.Archive(idDocument);
            if (isArchived) Clear();
            return isArchived;
        }

        /// <summary>
        /// Runs as async void, so nothing waits for it, and the empty catch drops any error from
        /// awaiting the cached tasks, such as a faulted request.
        /// </summary>
        public override async void OnCacheChanged(string key, object oldValue, object newValue)
        {
            if (key == null) return;

            try
            {
                // The new-status task is awaited, so the lists are dropped only once it completes
                // with true.
                if (key.StartsWith($"{nameof(HasDocumentWithNewStatus)}_") &&
                    newValue is Task<bool> newTask &&
                        await newTask)
                {
                    InvalidateKeysWithPrefix($"{nameof(DocumentsList)}_");
                }
                else if (key.StartsWith($"{nameof(DocumentsList)}_"))
                {
                    // Comparison needs a non-null old list, so a first fill leaves new-status
                    // entries alone, while a changed or vanished list invalidates them.
                    var oldHash = await GetHash(oldValue);
                    var newHash = await GetHash(newValue);

                    if (oldHash != null && (newHash != null && newHash.Value != oldHash.Value || newHash == null))
                        InvalidateKeysWithPrefix($"{nameof(HasDocumentWithNewStatus)}_");
                }
            }
            catch { }
        }

        /// <summary>
        /// Null when the value isn't a document-list task or its result or Documents is null;
        /// otherwise the Documents hash from GetGoodHashCode.
        /// </summary>
        private async Task<int?> GetHash(object value)
        {
            if (!(value is Task<UploadSummaryListDto> listTask)) return null;
            return (await listTask)?.Documents?.GetGoodHashCode();
        }

        /// <summary>
        /// Covers four key prefixes; GetDocument entries are kept.
        /// </summary>
        private void Clear()
        {
            InvalidateKeysWithPrefix($"{nameof(DocumentsList)}_");
            InvalidateKeysWithPrefix($"{nameof(ContextList)}_");
            InvalidateKeysWithPrefix($"{nameof(GetConvertedDocument)}_");
            InvalidateKeysWithPrefix($"{nameof(HasDocumentWithNewStatus)}_");
        }
    }
}
