/*
 * Runs a connection or disconnection through injected tasks, turns their outcome into a
 * ConnectionResult or DisconnectionResult, and records the connected flag in a
 * ConnectionStateManager. Connect first raises ConnectionRequested and awaits the connection task.
 * It then raises the succeeded, failed or cancelled event, and either hands the result to the
 * caller's handler or pops the OAuth2 web page if that page is on top. Disconnect runs the
 * disconnection task as a modal action showing DisconnectLoadingMessage, and marks the state
 * disconnected when that action returns. ConnectionStateManager raises ConnectionChanged on the
 * main thread, and only when the flag actually flips.
 */
using SeldeTo.Connect.Services;
using SeldeTo.Core.ActionsManager;
using System;
using System.Threading.Tasks;
using SeldeTo.Connect.OAuth2;
using NormeZo.Tasks.Executors;
using SeldeTo.Core.Model;
using SeldeTo.Connect.Tasks;
using SeldeTo.Connect.Configuration;
using GalaSoft.MvvmLight.Messaging;
using NormeZo.Forms.Extras.Navigations;
using NormeZo.Forms.Extras.DeviceProxies;
using Log = NormeZo.LoggerFacade.Log;

namespace SeldeTo.Connect
{
    /// <inheritdoc cref="IConnectionExecutor"/>
    public class ConnectionExecutor : IConnectionExecutor
    {
        private static readonly NormeZo.LoggerFacade.ILogger Logger = Log.ForContext<ConnectionExecutor>();

        private readonly IConnectionTask _connectionTask;
        private readonly IDisconnectionTask _disconnectionTask;
        private readonly IModalActionsManager _modalActionsManager;
        private readonly INavigationService _navigationService;
        /// <summary>
        /// Declared as the interface, but Connect and Disconnect cast it to ConnectionStateManager
        /// to mark the state, so the injected instance must be that class for the connected flag to
        /// be updated.
        /// </summary>
        private readonly IConnectionStateManager _connectionManager;

        /// <inheritdoc />
        public string DisconnectLoadingMessage { get; set; }

        /// <inheritdoc />
        public event Action ConnectionFailed = () => {
        };

        /// <inheritdoc />
        public event Action ConnectionCancelled = () => {
        };

        /// <inheritdoc />
        public event Action ConnectionRequested = () =>
        {
        };

        /// <inheritdoc />
        public event Action ConnectionSucceed = () => {
        };

        /// <inheritdoc />
        public event Action DisconnectionRequested = () => {
        };


        /// <summary>
        /// Construit une nouvelle instance du gestionnaire de connexion.
        /// </summary>
        /// <param name="connectionTask">Planificateur de tâche de connexion</param>
        /// <param name="disconnectionTask">Planificateur de tâche de déconnexion</param>
        /// <param name="modalActionsManager">Gestionnaire d'action bloquante</param>
        /// <param name="connexionManager">Gestionnaire d'état de connexion</param>
        /// <param name="navigationService">Gestionnaire de navigation</param>
        public ConnectionExecutor(IConnectionTask connectionTask, IDisconnectionTask disconnectionTask, IModalActionsManager modalActionsManager, IConnectionStateManager connexionManager, INavigationService navigationService)
        {
            _connectionTask = connectionTask;
            _disconnectionTask = disconnectionTask;
            _modalActionsManager = modalActionsManager;
            _connectionManager = connexionManager;
            _navigationService = navigationService;

            // Starts empty, so the modal action gets a non-null message until a caller sets
            // another one.
            DisconnectLoadingMessage = string.Empty;
        }

        /// <inheritdoc />
        public async Task<ConnectionResult> Connect(Func<ConnectionResult, Task> endConnectionHandler = null)
        {
            // Raised before any work, so listeners see the request even when the connection task
            // throws at once.
            ConnectionRequested();

            // Placeholder only: the awaited call and each catch below assign result before it is
            // used.
            var result = ConnectionResult.FAILED;

            try
            {
                result = await _connectionTask.Connect();

                // Only SUCCEED counts as connected; any other returned value raises
                // ConnectionFailed and leaves the flag untouched. The cast that marks the state
                // needs the concrete ConnectionStateManager; an InvalidCastException there lands
                // in the general catch, and FAILED is returned.
                if (result == ConnectionResult.SUCCEED)
                {
                    ((ConnectionStateManager)_connectionManager).MarkAsConnected();
                    ConnectionSucceed();
                }
                else
                {
                    ConnectionFailed();
                }  
            }
            catch (TaskCanceledException ex)
            {
                // Awaiting a task completed with TrySetCanceled throws TaskCanceledException, so a
                // cancelled login is reported as CANCELLED here rather than as FAILED.
                Logger.Debug("Connection cancelled {0}", ex?.Message, ex);
                ConnectionCancelled();
                result = ConnectionResult.CANCELLED; ;
            }
            catch (Exception ex)
            {
                // Every other exception, including a faulted connection task or an
                // AggregateException passed through, becomes FAILED with ConnectionFailed raised.
                Logger.Debug("Connection failed {0}", ex?.Message, ex);
                ConnectionFailed();
                result = ConnectionResult.FAILED;
            }

            /*
             * Fermeture de la page éventuellement ouverte pour la connection avec un resultat en paramètre
             */
            if (endConnectionHandler == null)
            {
                // Without a handler the executor closes the OAuth2 web page itself, but only when
                // that page is the current one. The type comparison is exact, so a subclass of the
                // page stays open.
                if (_navigationService.Current.Page.GetType().Equals(typeof(OAuth2.Pages.OAuth2WebConnectionPage)))
                {
                    await _navigationService.GoBack(true);
                }
            }
            else
            {
                // With a handler, closing any page is left to it. It gets the final result,
                // CANCELLED and FAILED included, and is awaited before Connect returns. Because
                // this runs after the try block, an exception it throws leaves Connect.
                await endConnectionHandler(result);
            }

            return result;
        }

        /// <inheritdoc />
        public async Task<DisconnectionResult> Disconnect()
        {
            // Raised before the modal action starts; no event reports how the disconnection ended.
            DisconnectionRequested();

            try
            {
                // The disconnection task runs inside the modal action, which receives
                // DisconnectLoadingMessage; the value the action returns is what Disconnect
                // returns.
                var result = await _modalActionsManager.ExecuteModalAction(async () =>
                {
                    return await _disconnectionTask.Disconnect();
                }, DisconnectLoadingMessage);

                ((ConnectionStateManager)_connectionManager).MarkAsDisconnected();

                // By this point the state has been marked disconnected for any returned result,
                // FAILED included; only an exception skips that mark.
                return result;
            }
            catch (Exception ex)
            {
                Logger.Debug("Disconnection failed {0}", ex?.Message);
                // An exception from the modal action or from the cast leaves the connected flag as
                // it was and is reported as FAILED. Only the message is logged, not the exception
                // itself.
                return DisconnectionResult.FAILED;
            }
        }
    }

    /// <summary>
    /// Classe permettant de gérer l'état de connexion.
    /// </summary>
    public class ConnectionStateManager : IConnectionStateManager, Internal.IConnectionStateController
    {
        /// <summary>
        /// Written only through IsConnected, so every change passes the comparison that triggers
        /// notification.
        /// </summary>
        private bool _isConnected;

        /// <summary>
        /// Si l'utilisateur est déjà connecté.
        /// </summary>
        public bool IsConnected
        {
            get { return _isConnected; }
            set
            {
                // Repeated marks are no-ops: calling MarkAsConnected twice raises
                // ConnectionChanged once.
                if (_isConnected != value)
                {
                    _isConnected = value;
                    OnIsConnectedChanged();
                }
            }
        }

        /// <summary>
        /// S'exécute à chaque changement d'état de connexion.
        /// </summary>
        public event Action<bool> ConnectionChanged = (e) => { };

        /// <summary>
        /// Indique que la connexion a été établie.
        /// </summary>
        public void MarkAsConnected()
        {
            IsConnected = true;
        }

        /// <summary>
        /// Indique que la déconnection a été éffectuée.
        /// </summary>
        public void MarkAsDisconnected()
        {
            IsConnected = false;
        }

        /// <summary>
        /// S'exécute à chaque changement d'état de connexion.
        /// </summary>
        void OnIsConnectedChanged()
        {
            // Listeners run on the main thread. IsConnected is read when the callback runs, so if
            // the flag flips again before a dispatched callback executes, listeners see the newer
            // value.
            DeviceProxy.EnsureInvokeOnMainThread(() => {
                ConnectionChanged(IsConnected);
            });
        }
    }
}
