/*
 * Wraps a connection task: after a successful connection it checks the current local
 * authentication mode and, if that mode is not valid, asks for one to be selected. An exception
 * from the check or the selection turns the result into CANCELLED; unsuccessful connection results
 * are returned unchanged.
 */
using System.Threading.Tasks;
using SeldeTo.Connect;
using SeldeTo.Connect.Services;
using prinevio.Sources.Services.Auth;
using NormeZo.LoggerFacade;
namespace prinevio.Sources.Services.LoginValteren.Tasks
{
    public class ValidateLocalAuthModeTask : IConnectionTask
    {
        readonly IConnectionTask _connectionTask;
        readonly ILocalAuthModeManager _localAuthModeManager;
        private static readonly ILogger Logger = Log.ForContext<ValidateLocalAuthModeTask>();

        public ValidateLocalAuthModeTask(IConnectionTask connectionTask, ILocalAuthModeManager localAuthModeManager)
        {
            _connectionTask = connectionTask;
            _localAuthModeManager = localAuthModeManager;
        }

        public async Task<ConnectionResult> Connect()
        {
            var result = await _connectionTask.Connect();

            if (result == ConnectionResult.SUCCEED)
            {
                try
                {
                    bool isLocalAuthModeValidated = await _localAuthModeManager.ValidateCurrentMode();
                    if (!isLocalAuthModeValidated)
                    {
                        await _localAuthModeManager.SelectMode();
                    }
                }
                catch (System.Exception e)
                {
                    // Every exception type, whatever it is, maps to CANCELLED rather than FAILED.
                    Logger.Debug("login canceled", e);
                    return ConnectionResult.CANCELLED;
                }
            }

            return result;
        }
    }
}
