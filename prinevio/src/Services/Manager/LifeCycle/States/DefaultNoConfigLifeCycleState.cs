/*
 * Lifecycle state used when no configuration is available. It updates the model with the
 * config-only strategy, and its Next always returns CheckConfigLifeCycleState, so each transition
 * request re-checks configuration.
 */
namespace prinevio.Sources.Services.Manager.LifeCycle.States
{
    using Manager.Updater.Strategy;
    using System.Collections.Generic;
    using System.Threading.Tasks;

    // ----------------------------------------------------

    public class DefaultNoConfigLifeCycleState : LifeCycleStateBase
    {
        public DefaultNoConfigLifeCycleState(LifeCycleStateContext context) :
            base(context)
        {
            this.UpdateStrategy = context.UpdateStrategyFactory.StrategyWithConfigOnly();
        }

        public override Task<System.Type> Next(Dictionary<string, object> parameters = null)
        {
            return Task.FromResult(typeof(CheckConfigLifeCycleState));
        }
    }
}
