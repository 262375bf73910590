/*
 * Moves the state manager forward on every page change reported by the navigation service. Init
 * subscribes to PageChanging, and Dispose removes the handler once. The handler passes the old and
 * new page keys and pages to Next, so the current state's Next receives them as its parameters.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using NormeZo.Forms.Extras.Navigations;
using NormeZo.LoggerFacade;

namespace SeldeTo.Core.Services.LifeCycleState.Triggers
{
    public class NavigationLifeCycleStateTrigger : ILifeCycleStateTrigger, IDisposable
    {
        private static readonly ILogger Logger = Log.ForContext<NavigationLifeCycleStateTrigger>();

        private readonly INavigationService _navigationService;
        private readonly ILifeCycleStateManager _stateManager;
        private bool _disposed = false;

        public NavigationLifeCycleStateTrigger(ILifeCycleStateManager stateManager, INavigationService navigationService)
        {
            _stateManager = stateManager;
            _navigationService = navigationService;
        }

        public Task Init()
        {
            _navigationService.PageChanging += HandleOnPageChanging;
            // Completed task; a second call would subscribe the handler again.
            return Task.FromResult(0);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                _disposed = true;
                if (disposing)
                {
                    _navigationService.PageChanging -= HandleOnPageChanging;
                }
            }
        }

        /// <summary>
        /// Runs for each PageChanging event. The Next task is not awaited, so the handler returns
        /// without waiting for the state transition, and any exception stays in that task.
        /// </summary>
        private void HandleOnPageChanging(NavigationChangeEventArgs args)
        {
            Logger.Debug("ApplicationLifeCycleStateTrigger.HandleOnAppStart OldPageKey={0}, NewPageKey={1}", args.OldPageKey, args.NewPageKey);

            _stateManager.Next(new Dictionary<string, object>
            {
                {"NewPageKey", args.NewPageKey},
                {"NewPage", args.NewPage},
                {"OldPageKey", args.OldPageKey},
                {"OldPage", args.OldPage}
            });
        }
    }
}
