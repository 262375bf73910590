/*
 * Lifecycle state whose only customization is the factory's StrategyWithoutUserSession update
 * strategy, applied by the base OnEnter.
 */
namespace prinevio.Sources.Services.Manager.LifeCycle.States
{
    using Manager.Updater.Strategy;

    public class DefaultNotConnectedLifeCycleState : LifeCycleStateBase
    {
        public DefaultNotConnectedLifeCycleState(LifeCycleStateContext context) : base(context)
        {
            this.UpdateStrategy = context.UpdateStrategyFactory.StrategyWithoutUserSession();
        }
    }
}
