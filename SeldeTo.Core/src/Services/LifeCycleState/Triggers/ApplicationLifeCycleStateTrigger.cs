/*
 * Moves the state manager forward on app start and resume. Init subscribes the two handlers, and
 * Dispose removes them once. Each handler calls Next with a one-entry dictionary that holds the
 * event args under a key naming the event, and the current state's Next receives it as its
 * parameters.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using NormeZo.Application.LifeCycle;
using NormeZo.LoggerFacade;

namespace SeldeTo.Core.Services.LifeCycleState.Triggers
{
    public class ApplicationLifeCycleStateTrigger : ILifeCycleStateTrigger, IDisposable
    {
        private static readonly ILogger Logger = Log.ForContext<ApplicationLifeCycleStateTrigger>();

        private readonly IApplicationLifeCycle _applicationLifeCycle;
        private readonly ILifeCycleStateManager _stateManager;
        private bool _disposed = false;

        public ApplicationLifeCycleStateTrigger(ILifeCycleStateManager stateManager, IApplicationLifeCycle applicationLifeCycle)
        {
            _stateManager = stateManager;
            _applicationLifeCycle = applicationLifeCycle;
        }

        /// <summary>
        /// Returns an already completed task, so nothing here waits; each call subscribes the
        /// handlers again.
        /// </summary>
        public Task Init()
        {
            // Only start and resume are handled; sleep does not move the state machine.
            _applicationLifeCycle.OnAppStart += HandleOnAppStart;
            _applicationLifeCycle.OnAppResume += HandleOnAppResume;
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
                    _applicationLifeCycle.OnAppStart -= HandleOnAppStart;
                    _applicationLifeCycle.OnAppResume -= HandleOnAppResume;
                }
            }
        }

        private void HandleOnAppStart(EventArgs args)
        {
            Logger.Debug("ApplicationLifeCycleStateTrigger.HandleOnAppStart");

            // The task from Next is not awaited, so the handler returns before the transition
            // finishes, and any exception stays in that task.
            _stateManager.Next(new Dictionary<string, object>() { { "OnAppStartEventArgs", args } });
        }

        private void HandleOnAppResume(long sleepTime, EventArgs args)
        {
            Logger.Debug("ApplicationLifeCycleStateTrigger.HandleOnAppResume");

            _stateManager.Next(new Dictionary<string, object>() { { "OnAppResumeEventArgs", args } });
        }
    }
}
