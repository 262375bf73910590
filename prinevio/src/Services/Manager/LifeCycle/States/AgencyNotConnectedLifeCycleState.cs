/*
 * Lifecycle state that keeps all base behavior and builds its update strategy with the factory's
 * Create, passing eight boolean flags, the first two true.
 */
namespace prinevio.Sources.Services.Manager.LifeCycle.States
{
    public class AgencyNotConnectedLifeCycleState : LifeCycleStateBase
    {
        public AgencyNotConnectedLifeCycleState(LifeCycleStateContext context) : base(context)
        {
            this.UpdateStrategy = Context.UpdateStrategyFactory.Create(true, true, false, false, false, false, false, false);
        }
    }
}
