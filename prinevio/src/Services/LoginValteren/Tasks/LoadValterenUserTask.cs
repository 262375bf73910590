/*
 * Decorates another connection task: after the wrapped Connect succeeds, it loads the user data
 * through the session manager and converts the outcome to a connection result. Concurrent Connect
 * calls share one pending attempt through the completion source, which also carries the final
 * result, cancellation or error. Init must supply the session manager before Connect, since
 * LoadUser uses it.
 */
using System.Threading.Tasks;
using SeldeTo.Connect;
using SeldeTo.Connect.Services;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Model.User.Enum;
using prinevio.Sources.Services.LoginValteren.Tasks.Utils;
using NormeZo.LoggerFacade;
using NormeZo.Tasks.Executors;

namespace prinevio.Sources.Services.LoginValteren.Tasks
{
    /// <summary>
	/// Task responsible for Loading User Data on VALTEREN AppServices when connection succeeded
    /// </summary>
	public class LoadValterenUserTask : IConnectionTask
	{

		/// <summary>
		/// Minimum duration handed to the time-constrained executor together with the user load.
		/// </summary>
		const int TASK_MIN_DURATION = 2000;

		readonly IConnectionTaskCompletionSource _connectionTaskCompletionSource;
		readonly IConnectionTask _connectionTask;
		readonly ITimeConstrainedTaskExecutor _timeConstrainedTaskExecutor;
		readonly IPeUserInfoTracker _tracker;
        readonly ILogger Logger = Log.ForContext<LoadValterenUserTask>();
        IValterenSessionManager _valterenSessionManager;

        public LoadValterenUserTask(IConnectionTaskCompletionSource connectionTaskCompletionSource, IConnectionTask connectionTask, ITimeConstrainedTaskExecutor timeConstrainedTaskExecutor, IPeUserInfoTracker tracker)
        {
            _connectionTaskCompletionSource = connectionTaskCompletionSource;
            _connectionTask = connectionTask;
            _timeConstrainedTaskExecutor = timeConstrainedTaskExecutor;
            _tracker = tracker;
        }

        public LoadValterenUserTask Init(IValterenSessionManager valterenSessionManager)
        {
            _valterenSessionManager = valterenSessionManager;
            return this;
        }

        public Task<ConnectionResult> Connect()
        {
            // Starts the wrapped connection and, when it completes, passes its task to the
            // completion source, which runs LoadUser only on success; the action itself returns
            // without waiting.
            void action() => _connectionTask.Connect()
                                            .ContinueWith(async (previousTaskResult) =>
                                            {
                                                await _connectionTaskCompletionSource.SetResultActionOnPreviousTaskSuccess(previousTaskResult, LoadUser);
                                            });

            // While an attempt is pending, RunOnce returns that task and does not start a second
            // connection.
            return _connectionTaskCompletionSource.RunOnce(action);
        }

        async Task<ConnectionResult> LoadUser()
        {
            _tracker.PeUserStartConnection();
            _tracker.PeUserStartRefresh();

            var result = await _timeConstrainedTaskExecutor.Execute(async () =>
             {
                 var userRefreshResult = await _valterenSessionManager.LoadUserData();
                 // Only UserRefreshResult.OK counts as success; every other refresh result becomes
                 // FAILED.
                 var connectionResult = userRefreshResult == UserRefreshResult.OK ? ConnectionResult.SUCCEED : ConnectionResult.FAILED;
                 Logger.Info("LoadValterenUserTask->LoadUser ConnectionResult={0}", connectionResult);
                 return connectionResult;
             }, TASK_MIN_DURATION);

            // Tracked after the executor returns SUCCEED or FAILED; an exception from the load
            // skips this call.
            _tracker.PeUserRefreshed();
            return result;
        }

    }
}
