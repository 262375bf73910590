/*
 * Lifecycle state that keeps two status-info update managers active only while it is current.
 * Entry activates both, then the base entry installs the no-user-session strategy and updates the
 * model. Exit deactivates the status-update manager, awaits one refresh of the enriched
 * actualization manager and only then deactivates it.
 */
namespace prinevio.Sources.Services.Manager.LifeCycle.States
{
    using prinevio.Sources.Model.EnrichedActualization.StatusInfo;
    using prinevio.Sources.Model.StatusUpdate;
    using Manager.Updater.Strategy;
    using System.Threading.Tasks;

    public class StatusUpdateLifeCycleState : LifeCycleStateBase
    {
        private readonly IStatusUpdateStatusInfoUpdateManager _statusUpdateStatusInfoUpdateManager;
        private readonly IEnrichedActualizationStatusInfoUpdateManager _dacStatusInfoUpdateManager;

        public StatusUpdateLifeCycleState(LifeCycleStateContext stateContext, IStatusUpdateStatusInfoUpdateManager statusUpdateStatusInfoUpdateManager, IEnrichedActualizationStatusInfoUpdateManager dacStatusInfoUpdateManager) : base(stateContext)
        {
            this.UpdateStrategy = stateContext.UpdateStrategyFactory.StrategyWithoutUserSession();
            this._statusUpdateStatusInfoUpdateManager = statusUpdateStatusInfoUpdateManager;
            this._dacStatusInfoUpdateManager = dacStatusInfoUpdateManager;
        }

        public override Task<bool> OnEnter()
        {
            // Both managers are activated before the base OnEnter, so they are active when
            // UpdateIfNeeded runs.
            this._statusUpdateStatusInfoUpdateManager.Activate();
            this._dacStatusInfoUpdateManager.Activate();
            return base.OnEnter();
        }

        public override async Task OnExit()
        {
            this._statusUpdateStatusInfoUpdateManager.Deactivate();
            // The refresh is awaited while the manager is still active; its deactivation follows
            // it.
            await this._dacStatusInfoUpdateManager.TryRefresh();
            this._dacStatusInfoUpdateManager.Deactivate();
            await base.OnExit();
        }
    }
}
