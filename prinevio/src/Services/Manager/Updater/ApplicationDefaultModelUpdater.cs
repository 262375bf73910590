/*
 * Forwards update requests and dirty-model notifications to a replaceable update strategy. Until a
 * strategy is set, or after it is set to null, every method returns a completed task and does
 * nothing. Dirty notifications come from the base listener's subscriptions to the four models.
 */
using System.Threading.Tasks;
using SeldeTo.Core.Model;
using prinevio.Sources.Model;
using prinevio.Sources.Model.Agency.Model;
using prinevio.Sources.Model.AllocationRequest;
using prinevio.Sources.Model.Compensation;
using prinevio.Sources.Model.StatusUpdate;
using ILogger = NormeZo.LoggerFacade.ILogger;
using Log = NormeZo.LoggerFacade.Log;

namespace prinevio.Sources.Services.Manager.Updater
{
    public class ApplicationDefaultModelUpdater : AbstractUpdatableModelListener, IModelUpdater
    {
        private IModelUpdateStrategy _strategy;

        public ApplicationDefaultModelUpdater(IStatusUpdatePeriod statusUpdatePeriod, IAgencyModel agencyModel, IAllocationRequest allocationRequest, ICompensation compensation) 
            : base (statusUpdatePeriod, agencyModel, allocationRequest, compensation) { }

        /// <summary>
        /// Replaces the strategy used by all later calls. A null value turns updating off.
        /// </summary>
        public void SetUpdateStrategy(IModelUpdateStrategy strategy) {
            _strategy = strategy;
        }
        /// <summary>
        /// The default sleepTime of -1 is passed through unchanged, and forceUpdate keeps the
        /// strategy's default of true.
        /// </summary>
        public async Task Update(long sleepTime = -1) {
            if (_strategy == null) {
                return;
            }
            await _strategy.UpdateAll(sleepTime);
        }
        /// <summary>
        /// Unlike Update, this is not forced: the strategy refreshes only what it considers out of
        /// date.
        /// </summary>
        public Task UpdateIfNeeded() {
            if (_strategy == null) {
                return Task.FromResult(0);
            }
            return _strategy.UpdateAll(forceUpdate: false);
        }
        /// <summary>
        /// The model's type name is logged even when no strategy is set.
        /// </summary>
        public override Task HandleModelDirty(IUpdatableModel<ModelStatus> model) {
            Logger.Verbose("{0} is dirty", model.GetType().Name);
            if (_strategy == null) {
                return Task.FromResult(0);
            }
            return _strategy.RequestUpdate(model);
        }

        private static ILogger Logger = Log.ForContext<ApplicationDefaultModelUpdater>();
    }
}
