/*
 * Caches the wrapped service's user agent data under one fixed key for ten minutes and drops it
 * when a UserSessionDidEnd message reaches OnSessionEnded.
 */
using System.Threading;
using System.Threading.Tasks;
using GalaSoft.MvvmLight.Messaging;
using NodaTime;
using prinevio.Sources.Messaging;
using NormeZo.Cache;

namespace prinevio.Sources.Services.Agent {
    public class CachedAgentService : SessionAwareCachedService, IAgentService {
        const string GET_USER_AGENT_DATA_KEY = "UserAgentData";

        IAgentService _baseService;

        public CachedAgentService(IAgentService baseService, ICache cache, IMessenger messenger)
            : base(cache, messenger) {
            _baseService = baseService;
        }

        public override void OnSessionEnded(UserSessionDidEnd message) {
            InvalidateKeysWithPrefix(GET_USER_AGENT_DATA_KEY);
        }

        public Task<Model.Agent.UserAgentData> GetUserAgentData(CancellationToken cancellationToken = default) {
            // The lambda captures this call's token, so it only affects a fetch that this call
            // triggers.
            return ResolveAsyncCache(GET_USER_AGENT_DATA_KEY,
                () => _baseService.GetUserAgentData(cancellationToken),
                Duration.FromMinutes(10));
        }
    }
}
