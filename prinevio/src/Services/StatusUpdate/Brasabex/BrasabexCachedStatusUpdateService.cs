/*
 * Wraps another status-update service with a cache. The period calendar is kept for one day under
 * a fixed key, and per-user info is kept for ten minutes under a key built from the request. Login
 * always goes straight to the wrapped service. The info entries share one prefix, which lets a
 * saved update or the end of the user session drop them together. The calendar key does not use
 * that prefix, so it survives both.
 */
using GalaSoft.MvvmLight.Messaging;
using NodaTime;
using prinevio.Sources.Messaging;
using prinevio.Sources.Services.StatusUpdate.Commons.Dto;
using prinevio.Sources.Services.StatusUpdate.Brasabex.Dto;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using NormeZo.Cache;

namespace prinevio.Sources.Services.StatusUpdate.Brasabex
{
    public class BrasabexCachedStatusUpdateService : SessionAwareCachedService, IBrasabexStatusUpdateService
    {
        private readonly IBrasabexStatusUpdateService _baseService;

        public BrasabexCachedStatusUpdateService(IBrasabexStatusUpdateService baseService,
                                          ICache cache,
                                          IMessenger messenger)
            : base(cache, messenger)
        {
            _baseService = baseService;
        }

        public override void OnSessionEnded(UserSessionDidEnd message)
        {
            // Drops the per-user info entries by their shared prefix, so a later session fetches
            // fresh info.
            InvalidateKeysWithPrefix("GetStatusUpdateInfoDsm_");
        }

        public Task<BrasabexStatusUpdatePeriodListDto> GetAllPeriods()
        {
            return ResolveAsyncCache("GetAllPeriods", () =>
            {
                return _baseService.GetAllPeriods();
            }, Duration.FromDays(1));
        }

        public Task<StatusUpdateInfoDsmDto> GetStatusUpdateInfoDsm(string id, string password, string postcode, string serviceCode, bool withUserInteraction = true)
        {
            // Only id, postcode and serviceCode form the key, joined with no separator. For
            // example, id A1, postcode 75001 and service X give GetStatusUpdateInfoDsm_A175001X.
            var cacheKey = $"GetStatusUpdateInfoDsm_{id}{postcode}{serviceCode}";

            return ResolveAsyncCache(cacheKey, () =>
            {
                return _baseService.GetStatusUpdateInfoDsm(id, password, postcode, serviceCode, withUserInteraction);
            }, Duration.FromMinutes(10));
        }

        public Task<BrasabexStatusUpdateLoginDto> LoginForStatusUpdate(string id, string password, string postcode)
        {
            return _baseService.LoginForStatusUpdate(id, password, postcode);
        }

        public async Task<StatusUpdateSaveEvtResponseDto> SaveStatusUpdate(string id, string password, string postcode, string serviceCode,
                                                  bool forceIncoherence, IDictionary<string, string> declarationEvents)
        {
            // If the save throws, the await rethrows before the invalidation runs, and the cached
            // info is kept.
            var result = await _baseService.SaveStatusUpdate(id, password, postcode, serviceCode, forceIncoherence, declarationEvents);

            // invalidate cache
            InvalidateKeysWithPrefix("GetStatusUpdateInfoDsm_");

            return result;
        }
    }
}
