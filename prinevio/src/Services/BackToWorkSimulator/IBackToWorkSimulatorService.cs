/*
 * Runs the back-to-work simulation for the given data; if no cancellation token is passed, the
 * default token applies.
 */
using System.Threading;
using System.Threading.Tasks;
using prinevio.Sources.Model.BackToWorkSimulator;

namespace prinevio.Sources.Services.BackToWorkSimulator
{
    public interface IBackToWorkSimulatorService
    {
        Task<BackToWorkSimulatorResult> BackToWorkSimulator(BackToWorkSimulatorData simulatorData, CancellationToken cancellationToken = default(CancellationToken));
    }
}
