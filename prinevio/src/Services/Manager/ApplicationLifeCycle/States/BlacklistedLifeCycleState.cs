/*
 * A lifecycle state for an application that must be updated before use. On entry it only logs a
 * warning and reports success.
 */
using System.Threading.Tasks;
using prinevio.Sources.Services.Manager.LifeCycle.States;
using ILogger = NormeZo.LoggerFacade.ILogger;
using Log = NormeZo.LoggerFacade.Log;

namespace prinevio.Sources.Services.Manager.ApplicationLifeCycle.States
{
    public class BlacklistedLifeCycleState : LifeCycleStateBase
    {
        private static ILogger Logger = Log.ForContext<BlacklistedLifeCycleState>();

        public BlacklistedLifeCycleState(LifeCycleStateContext context) : base(context) {
            // Clears the update strategy inherited from the base, so this state carries none.
            UpdateStrategy = null;
        }

        public override Task<bool> OnEnter() {
            Logger.Warn($"BlacklistedApplicationLifeCycleState->OnEnter : Application is blacklisted - update is required");
            return Task.FromResult(true);
        }
    }
}
