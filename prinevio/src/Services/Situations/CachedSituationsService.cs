/*
 * Wraps an ISituationsService with a cache, so GetSituations resolves through the base class cache
 * under a single key. Three messages drop that entry so the next call reaches the wrapped service
 * again: session end, a finished status update and an updated DAC declaration. The constructor
 * registers the two messenger subscriptions and Dispose removes them.
 */
using System;
using System.Threading.Tasks;
using GalaSoft.MvvmLight.Messaging;
using NodaTime;
using prinevio.Sources.Messaging;
using prinevio.Sources.Services.Situations.Dto;
using NormeZo.Cache;

namespace prinevio.Sources.Services.Situations
{
    public class CachedSituationsService : SessionAwareCachedService, ISituationsService, IDisposable
    {
        internal const string CACHE_KEY = "GetSituations";

        private readonly ISituationsService _baseService;
        private readonly IMessenger _messenger;

        private bool _disposed;

        public CachedSituationsService(ISituationsService baseService, ICache cache, IMessenger messenger) : base(cache, messenger)
        {
            _baseService = baseService;

            _messenger = messenger;
            _messenger.Register<StatusUpdateDoneUpdateStatusMessage>(this, OnStatusUpdateDoneUpdateStatus);
            _messenger.Register<DacDeclarationUpdatedMessage>(this, OnDacDeclarationUpdated);
        }

        /// <summary>
        /// The key does not include withUserInteraction, so both forms of the call share one cache
        /// entry.
        /// </summary>
        public Task<SituationsDto> GetSituations(bool withUserInteraction = true) => ResolveAsyncCache(CACHE_KEY, () => _baseService.GetSituations(withUserInteraction));

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing && _messenger != null)
                {
                    // Removes every messenger registration for this instance, including the two
                    // made in the constructor.
                    _messenger.Unregister(this);
                }

                _disposed = true;
            }
        }

        public override void OnSessionEnded(UserSessionDidEnd message) => InvalidateKeysWithPrefix(CACHE_KEY);

        private void OnStatusUpdateDoneUpdateStatus(StatusUpdateDoneUpdateStatusMessage message) => InvalidateKeysWithPrefix(CACHE_KEY);

        private void OnDacDeclarationUpdated(DacDeclarationUpdatedMessage message) => InvalidateKeysWithPrefix(CACHE_KEY);
    }
}
