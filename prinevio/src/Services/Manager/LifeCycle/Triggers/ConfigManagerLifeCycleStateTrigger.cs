/*
 * Moves the lifecycle state machine forward when configuration status changes while the current
 * state is exactly DefaultNoConfigLifeCycleState. Init subscribes to the configuration manager's
 * ConfigStatusChanged and asks the state manager for its next state once. Dispose removes that
 * subscription and does nothing on later calls. Because the no-config state's Next returns
 * CheckConfigLifeCycleState, a status change re-runs the configuration check, which leads to
 * session restore when configuration is now available.
 */
using prinevio.Sources.Model.Configuration;
using SeldeTo.Core.Services.LifeCycleState;
using NormeZo.LoggerFacade;

namespace prinevio.Sources.Services.Manager.LifeCycle.Triggers
{
    using prinevio.Sources.Services.Manager.LifeCycle.States;
    using System;
    using System.Threading.Tasks;

    // ----------------------------------------------------

    public class ConfigManagerLifeCycleStateTrigger : ILifeCycleStateTrigger, IDisposable
    {
        private static readonly ILogger Logger = Log.ForContext<ConfigManagerLifeCycleStateTrigger>();

        // ----------------------------------------------------

        private readonly IAppConfigurationManager _configurationManager;
        private readonly ILifeCycleStateManager _stateManager;
        
        /// <summary>
        /// Set on the first Dispose so that later calls skip the unsubscribe.
        /// </summary>
        private bool _disposed;

        // ----------------------------------------------------

        public ConfigManagerLifeCycleStateTrigger(ILifeCycleStateManager stateManager,
            IAppConfigurationManager configurationManager)
        {
            _stateManager = stateManager;
            _configurationManager = configurationManager;
        }

        // ----------------------------------------------------

        public Task Init()
        {
            // The handler is attached before Next is requested, so a status change raised from
            // that point on is seen.
            _configurationManager.ConfigStatusChanged += HandleOnConfigurationConfigStatusChanged;
            _stateManager.Next();
            
            return Task.FromResult(0);
        }

        // ----------------------------------------------------

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        
        /// <summary>
        /// With disposing false the managed event subscription is left alone; this class declares
        /// no finalizer of its own.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    _configurationManager.ConfigStatusChanged -= HandleOnConfigurationConfigStatusChanged;
                }
                _disposed = true;
            }
        }

        // ----------------------------------------------------

        private void HandleOnConfigurationConfigStatusChanged(object sender, EventArgs e)
        {
            // Compares the exact runtime type, so a subclass of DefaultNoConfigLifeCycleState
            // would not match; in any other state a status change is ignored.
            if (_stateManager.CurrentState != null && _stateManager.CurrentState.GetType() ==
                typeof(DefaultNoConfigLifeCycleState))
            {
                Logger.Debug("ConfigManagerLifeCycleStateTrigger.HandleOnConfigPropertyChanged");
                _stateManager.Next();
            }
        }
    }
}
