/*
 * Decides session validity purely from the connection state and, when connected, asks the OAuth2
 * session manager for an access token through the task executor. Exceptions from GetAccessToken
 * are caught and logged inside the executed delegate instead of being propagated to the caller of
 * CheckSession.
 */
using System;
using System.Threading.Tasks;
using SeldeTo.Connect;
using NormeZo.LoggerFacade;
using NormeZo.Net.OAuth2;
using NormeZo.Tasks.Executors;

namespace prinevio.Sources.Model.Session
{
    public class BasicValterenSessionCheckStrategy : ISessionCheckStrategy
    {
        private static readonly ILogger Logger = Log.ForContext<BasicValterenSessionCheckStrategy>();
        private readonly IConnectionStateManager _connectionStateManager;
        private readonly IOAuth2SessionManager _oauth2SessionManager;
        private readonly ITaskExecutor _taskExecutor;

        public BasicValterenSessionCheckStrategy(IConnectionStateManager connectionStateManager, IOAuth2SessionManager oauth2SessionManager, ITaskExecutor taskExecutor)
        {
            _connectionStateManager = connectionStateManager;
            _oauth2SessionManager = oauth2SessionManager;
            _taskExecutor = taskExecutor;
        }

        public bool IsSessionValid() => _connectionStateManager.IsConnected;

        public Task CheckSession()
        {
            if (IsSessionValid())
            {
                return CheckAccessToken();
            }
            // Task.FromResult(0) is an already-completed Task, so callers can await CheckSession
            // whether or not a token check ran.
            return Task.FromResult(0);
        }

        private Task CheckAccessToken()
        {
            return _taskExecutor.Execute(async () =>
            {
                try
                {
                    await _oauth2SessionManager.GetAccessToken(false);
                }
                catch(Exception e)
                {
                    Logger.Error("Check Valteren Session failed", e);
                }
            });
        }
    }
}
