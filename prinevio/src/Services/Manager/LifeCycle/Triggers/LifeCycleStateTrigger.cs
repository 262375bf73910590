/*
 * Composite trigger that initializes the application, session-manager, configuration-manager and
 * navigation triggers in that order, then asks the state manager for its next state. The session
 * and configuration triggers' Init methods also call Next, so one Init call requests the next
 * state at least three times. The tasks returned by the child Init calls are discarded, and Init
 * returns an already completed task.
 */
using SeldeTo.Core.Services.LifeCycleState;

namespace prinevio.Sources.Services.Manager.LifeCycle.Triggers
{
    using SeldeTo.Core.Services.LifeCycleState.Triggers;
    using System.Threading.Tasks;

    // ----------------------------------------------------

    public class LifeCycleStateTrigger : ILifeCycleStateTrigger
    {
        private readonly ApplicationLifeCycleStateTrigger _appLifeCycleTrigger;
        private readonly SessionManagerLifeCycleStateTrigger _sessionManagerTrigger;
        private readonly ConfigManagerLifeCycleStateTrigger _configManagerTrigger;
        private readonly NavigationLifeCycleStateTrigger _navigationTrigger;
        private readonly ILifeCycleStateManager _stateManager;

        // ----------------------------------------------------

        public LifeCycleStateTrigger(ILifeCycleStateManager stateManager, ApplicationLifeCycleStateTrigger appLifeCycleTrigger,
            SessionManagerLifeCycleStateTrigger sessionManagerTrigger, ConfigManagerLifeCycleStateTrigger configManagerTrigger,
            NavigationLifeCycleStateTrigger navigationTrigger)
        {
            _stateManager = stateManager;
            _appLifeCycleTrigger = appLifeCycleTrigger;
            _sessionManagerTrigger = sessionManagerTrigger;
            _configManagerTrigger = configManagerTrigger;
            _navigationTrigger = navigationTrigger;
        }

        // ----------------------------------------------------

        public Task Init()
        {
            // The returned tasks are not awaited, so the later triggers start without waiting for
            // the earlier ones.
            _appLifeCycleTrigger.Init();
            _sessionManagerTrigger.Init();
            _configManagerTrigger.Init();
            _navigationTrigger.Init();
            // Runs after every child trigger has subscribed, so events raised by this transition
            // reach their handlers.
            _stateManager.Next();
            return Task.FromResult(0);
        }
    }
}
