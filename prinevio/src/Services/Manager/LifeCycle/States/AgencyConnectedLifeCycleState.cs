/*
 * Lifecycle state that only sets its model update strategy from the factory's
 * StrategyWithoutAgency; everything else comes from LifeCycleStateBase.
 */
namespace prinevio.Sources.Services.Manager.LifeCycle.States
{
    using Manager.Updater.Strategy;

    public class AgencyConnectedLifeCycleState : LifeCycleStateBase
    {
        public AgencyConnectedLifeCycleState(LifeCycleStateContext context) : base(context)
        {
            this.UpdateStrategy = context.UpdateStrategyFactory.StrategyWithoutAgency();
        }
    }
}
