/*
 * Wraps an IAllocationService and caches its three reads under fixed keys, using the base class's
 * ResolveAsyncCache. When a user session ends, all three keys are dropped. SetConsentOrigin always
 * goes to the wrapped service. After that call it drops only the consent-status entry, so the next
 * GetConsentStatus fetches fresh data.
 */
using System.Threading.Tasks;
using GalaSoft.MvvmLight.Messaging;
using prinevio.Sources.Messaging;
using prinevio.Sources.Services.Allocation.Dto;
using NormeZo.Cache;

namespace prinevio.Sources.Services.Allocation
{
    public class CachedAllocationService : SessionAwareCachedService, IAllocationService
    {
        /// <summary>
        /// Each method uses its own key. None of these strings is a prefix of another, so
        /// invalidating one prefix leaves the other two entries in place.
        /// </summary>
        private const string ELIGIBILITY_CACHE_KEY = "GetCompensationEligibility";
        private const string ALLOCATION_CACHE_KEY = "GetAllocation";
        private const string REVIEW_CONSENT_STATUS_CACHE_KEY = "GetCompensationReviewConsentStatus";

        private readonly IAllocationService _allocationService;
        
        
        public CachedAllocationService(IAllocationService allocationService, ICache cache, IMessenger messenger) : base(cache, messenger)
        {
            _allocationService = allocationService;
        }
        
        /// <summary>
        /// Runs when the messenger delivers UserSessionDidEnd, so one user's cached data is not
        /// served to the next session.
        /// </summary>
        public override void OnSessionEnded(UserSessionDidEnd message)
        {
            InvalidateKeysWithPrefix(ALLOCATION_CACHE_KEY);
            InvalidateKeysWithPrefix(ELIGIBILITY_CACHE_KEY);
            InvalidateKeysWithPrefix(REVIEW_CONSENT_STATUS_CACHE_KEY);
        }

        public Task<AllocationDto> GetAllocation() => ResolveAsyncCache(ALLOCATION_CACHE_KEY, () => _allocationService.GetAllocation());

        public async Task<AllocationRequestEligibilityDto> GetEligibility()
        {
            return await ResolveAsyncCache(ELIGIBILITY_CACHE_KEY, () => _allocationService.GetEligibility());
        }
        
        public async Task<AllocationRequestReviewConsentDto> GetConsentStatus()
        {
            return await ResolveAsyncCache(REVIEW_CONSENT_STATUS_CACHE_KEY, () => _allocationService.GetConsentStatus());
        }

        public async Task<AllocationRequestSetConsentOriginDto> SetConsentOrigin()
        {
            var result = await _allocationService.SetConsentOrigin();
            // Invalidation runs only after the wrapped call succeeds. If SetConsentOrigin throws,
            // the cached consent status is kept.
            InvalidateKeysWithPrefix(REVIEW_CONSENT_STATUS_CACHE_KEY);
            return result;
        }
    }
}
