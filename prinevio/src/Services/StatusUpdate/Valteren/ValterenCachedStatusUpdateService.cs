/*
 * Wraps another IValterenStatusUpdateService and keeps the info result in the session-aware cache
 * for ten minutes under the method name. That entry is dropped when the session ends and after
 * each save, so the next read goes back to the wrapped service.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using GalaSoft.MvvmLight.Messaging;
using NodaTime;
using prinevio.Sources.Messaging;
using prinevio.Sources.Services.StatusUpdate.Commons.Dto;
using NormeZo.Cache;
using NormeZo.Net;

namespace prinevio.Sources.Services.StatusUpdate.Valteren
{
    /// <summary>
    /// Caches the declaration details in front of another IValterenStatusUpdateService and drops them
    /// whenever they may be stale.
    /// </summary>
    public class ValterenCachedStatusUpdateService : SessionAwareCachedService, IValterenStatusUpdateService
    {
        readonly IValterenStatusUpdateService _baseService;

        public ValterenCachedStatusUpdateService(IValterenStatusUpdateService baseService, ICache cache, IMessenger messenger)
            : base(cache, messenger)
        {
            _baseService = baseService;
        }

        public override void OnSessionEnded(UserSessionDidEnd message)
        {
            InvalidateKeysWithPrefix(nameof(GetStatusUpdateInfoDsm));
        }

        #region IValterenStatusUpdateService implementation

        public Task<StatusUpdateInfoDsmDto> GetStatusUpdateInfoDsm(bool withUserInteraction = true)
        {
            // withUserInteraction only reaches the wrapped service on a cache miss; a cached
            // result is returned whatever flag the caller passes.
            return ResolveAsyncCache(nameof(GetStatusUpdateInfoDsm), () =>
            {
                return _baseService.GetStatusUpdateInfoDsm(withUserInteraction);
            }, Duration.FromMinutes(10));
        }

        public async Task<StatusUpdateSaveEvtResponseDto> SaveStatusUpdate(bool forceIncoherence, IDictionary<string, string> declarationEvents)
        {
            // Invalidation happens only after the save completes; if it throws, the cached info
            // stays.
            var result = await _baseService.SaveStatusUpdate(forceIncoherence, declarationEvents);
            InvalidateKeysWithPrefix(nameof(GetStatusUpdateInfoDsm));
            return result;
        }

        #endregion
    }
}
