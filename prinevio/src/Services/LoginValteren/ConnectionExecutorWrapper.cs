/*
 * Wraps another connection executor so that a connection attempt is bracketed by
 * navigation-history calls. Connect calls BeginNoHistoryBlock before handing off to the wrapped
 * executor, and calls EndNoHistoryBlock inside the completion callback before the caller's own
 * handler runs. The loading message, both events and Disconnect pass straight through to the
 * wrapped executor, so this class keeps no state of its own beyond its two dependencies.
 */
using System;
using System.Threading.Tasks;
using SeldeTo.Connect;
using SeldeTo.Connect.Services;
using prinevio.Sources.Constants;
using NormeZo.Forms.Extras.Navigations;
using prinevio.Sources.Services.Navigation;
using prinevio.Sources.Res;
using prinevio.Sources.Extensions;

namespace prinevio.Sources.Services.LoginValteren
{
    public class ConnectionExecutorWrapper : IConnectionExecutor
    {
        readonly IConnectionExecutor _baseExecutor;
        readonly INavigationServiceWithBlocks _navigationService;

        public ConnectionExecutorWrapper(IConnectionExecutor baseExecutor, INavigationServiceWithBlocks navigationService)
        {
            _baseExecutor = baseExecutor;
            _navigationService = navigationService;
        }

        public string DisconnectLoadingMessage { get => _baseExecutor.DisconnectLoadingMessage; set => _baseExecutor.DisconnectLoadingMessage = value; }

        /// <summary>
        /// Subscriptions are attached to the wrapped executor itself, so removing a handler needs
        /// the same delegate instance that was added.
        /// </summary>
        public event Action DisconnectionRequested
        {
            add
            {
                _baseExecutor.DisconnectionRequested += value;
            }
            remove
            {
                _baseExecutor.DisconnectionRequested -= value;
            }
        }

        public event Action ConnectionRequested
        {
            add
            {
                _baseExecutor.ConnectionRequested += value;
            }
            remove 
            {
                _baseExecutor.ConnectionRequested -= value;
            }
        }
        public Task<ConnectionResult> Connect(Func<ConnectionResult, Task> endConnectionHandler = null)
        {
            // False when the current page is the home page or has the key "CompensationPage", true
            // on any other page; the value is only passed on to BeginNoHistoryBlock.
            bool canBlockHistory = !_navigationService.Current.IsHomePage() && !_navigationService.Current.PageKey.Equals("CompensationPage");
            _navigationService.BeginNoHistoryBlock(canBlockHistory);
            return _baseExecutor.Connect(connResult =>
            {
                // Runs before the caller's handler, so the block is ended even if that handler
                // throws; with no handler given, a completed task is returned instead.
                _navigationService.EndNoHistoryBlock();
                return endConnectionHandler?.Invoke(connResult) ?? Task.CompletedTask;
            });
        }

        public Task<DisconnectionResult> Disconnect()
        {
            return _baseExecutor.Disconnect();
        }
    }
}
