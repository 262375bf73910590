/*
 * Wraps another payments-and-debts service and resolves its results through a cache keyed by the
 * method name. When a session ends, every cache entry whose key starts with that name is
 * invalidated, so data cached in one session is not served in the next.
 */
using GalaSoft.MvvmLight.Messaging;
using NodaTime;
using prinevio.Sources.Messaging;
using prinevio.Sources.Services.PaymentsAndDebts.Dto;
using System.Threading;
using System.Threading.Tasks;
using NormeZo.Cache;
using NormeZo.Net;

namespace prinevio.Sources.Services.PaymentsAndDebts
{
    public class CachedPaymentsAndDebtsService : SessionAwareCachedService, IPaymentsAndDebtsService
    {
        private readonly IPaymentsAndDebtsService _baseService;

        public CachedPaymentsAndDebtsService(IPaymentsAndDebtsService baseService, ICache cache, IMessenger messenger) : base(cache, messenger)
        {
            _baseService = baseService;
        }

        public override void OnSessionEnded(UserSessionDidEnd message)
        {
            InvalidateKeysWithPrefix(nameof(PaymentsAndDebts));
        }

        /// <summary>
        /// Every call uses the same key whatever its arguments, so the token and
        /// withDefaultErrorHandler only affect the call that actually reaches the wrapped service.
        /// </summary>
        public Task<PaymentsAndDebtsDto> PaymentsAndDebts(CancellationToken cancellationToken = default(CancellationToken), bool withDefaultErrorHandler = true) =>
            ResolveAsyncCache(nameof(PaymentsAndDebts), () => _baseService.PaymentsAndDebts(cancellationToken, withDefaultErrorHandler));
    }
}
