/*
 * Caching decorator over another status change service. The status change list is fetched once and
 * served from the cache under the "GetStatusChanges" key until a save or the end of the user
 * session invalidates it.
 */
using System.Threading.Tasks;
using GalaSoft.MvvmLight.Messaging;
using NodaTime;
using prinevio.Sources.Messaging;
using prinevio.Sources.Model.StatusChange.Declaration.Events;
using prinevio.Sources.Services.StatusChange.Dto;
using NormeZo.Cache;

namespace prinevio.Sources.Services.StatusChange
{
    public class CachedStatusChangeService : SessionAwareCachedService, IStatusChangeService
    {
        private readonly IStatusChangeService _baseService;

        public CachedStatusChangeService(IStatusChangeService baseService, ICache cache, IMessenger messenger) : base(cache, messenger)
        {
            _baseService = baseService;
        }

        public override void OnSessionEnded(UserSessionDidEnd message)
        {
            Clear();
        }

        public async Task SaveStatusChangeDeclaration(IStatusChangeEvent declaration)
        {
            // Invalidation happens only after the base save completes; if the save throws, the
            // cached list is left as it was.
            await _baseService.SaveStatusChangeDeclaration(declaration);

            Clear();
        }

        public async Task<StatusChangeDto> GetStatusChanges()
        {
            return await ResolveAsyncCache("GetStatusChanges", () => { return _baseService.GetStatusChanges(); });
        }

        private void Clear()
        {
            // Clearing by this prefix covers the entry that GetStatusChanges writes.
            InvalidateKeysWithPrefix("GetStatusChanges");
        }
    }
}
