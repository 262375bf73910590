/*
 * Fetches payments and debts. The cancellation token defaults to none, and the default error
 * handler is used unless the caller turns it off.
 */
using System.Threading;
using System.Threading.Tasks;
using prinevio.Sources.Services.PaymentsAndDebts.Dto;

namespace prinevio.Sources.Services.PaymentsAndDebts
{
    public interface IPaymentsAndDebtsService
    {
        Task<PaymentsAndDebtsDto> PaymentsAndDebts(CancellationToken cancellationToken = default(CancellationToken), bool withDefaultErrorHandler = true);
    }
}
