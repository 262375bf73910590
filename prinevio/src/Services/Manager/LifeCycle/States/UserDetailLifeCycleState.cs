/*
 * Lifecycle state using the factory's StrategyWithoutUserInformation update strategy, installed by
 * the base OnEnter.
 */
namespace prinevio.Sources.Services.Manager.LifeCycle.States
{
    using Manager.Updater.Strategy;

    public class UserDetailLifeCycleState : LifeCycleStateBase
    {
        public UserDetailLifeCycleState(LifeCycleStateContext stateContext) : base(stateContext)
        {
            this.UpdateStrategy = stateContext.UpdateStrategyFactory.StrategyWithoutUserInformation();
        }
    }
}
