/*
 * Wraps another back-to-work simulator service with a cache: each request is keyed by the hash of
 * its input data, and the call to the base service is handed to ResolveAsyncCache as a deferred
 * factory. When the user session ends, every entry under the shared key prefix is invalidated so
 * results do not carry into the next session.
 */
using System.Threading;
using System.Threading.Tasks;
using GalaSoft.MvvmLight.Messaging;
using NodaTime;
using prinevio.Sources.Messaging;
using prinevio.Sources.Model.BackToWorkSimulator;
using NormeZo.Cache;

namespace prinevio.Sources.Services.BackToWorkSimulator
{
    public class CachedBackToWorkSimulatorService : SessionAwareCachedService, IBackToWorkSimulatorService
    {
        private readonly IBackToWorkSimulatorService _baseService;

        public CachedBackToWorkSimulatorService(IBackToWorkSimulatorService baseService,
            ICache cache, IMessenger messenger) : base(cache, messenger)
        {
            _baseService = baseService;
        }

        public override void OnSessionEnded(UserSessionDidEnd message)
        {
            // The prefix must stay identical to the one used to build keys in BackToWorkSimulator,
            // or session-end invalidation will miss those entries.
            InvalidateKeysWithPrefix("BackToWorkSimulator_");
        }

        public Task<BackToWorkSimulatorResult> BackToWorkSimulator(BackToWorkSimulatorData simulatorData,
            CancellationToken cancellationToken = default)
        {
            // The key depends only on BackToWorkSimulatorData.GetHashCode, so two inputs with
            // equal hashes share one cached result.
            var key = $"BackToWorkSimulator_{simulatorData.GetHashCode()}";
            return ResolveAsyncCache(key,
                () => _baseService.BackToWorkSimulator(simulatorData, cancellationToken));
        }
    }
}
