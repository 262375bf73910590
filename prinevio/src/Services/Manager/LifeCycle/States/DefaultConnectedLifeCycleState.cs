/*
 * Lifecycle state with the factory's full-update strategy; entering it installs that strategy and
 * updates the model if needed.
 */
namespace prinevio.Sources.Services.Manager.LifeCycle.States
{
    using Manager.Updater.Strategy;

    public class DefaultConnectedLifeCycleState : LifeCycleStateBase
    {
        public DefaultConnectedLifeCycleState(LifeCycleStateContext context)
            : base(context)
        {
            this.UpdateStrategy = context.UpdateStrategyFactory.StrategyWithFullUpdate();
        }
    }
}
