namespace SeldeTo.Connect
{
    using System;
    using System.Threading.Tasks;

    using global::SeldeTo.Connect.Services;

    /// <summary>
    /// Interface that handles the executor of connection and disconnection tasks
    /// <para />
    /// This interface is the public access to the connection module
    /// </summary>
    public interface IConnectionExecutor
    {
        /// <summary>
        /// Event triggered when the disconnect task is called
        /// </summary>
        event Action DisconnectionRequested;

        /// <summary>
        /// Event triggered when the connect task is called
        /// </summary>
        event Action ConnectionRequested;

        /// <summary>
        /// The message displayed when the user tries to disconnect
        /// </summary>
        string DisconnectLoadingMessage { get; set; }

        /// <summary>
        /// Connects the user with SeldeTo Connect option and gives a pluggable callback to add actions after the connection has succeeded (default: return Task.CompletedTask)
        /// </summary>
        /// <returns>
        /// A task with the ConnectionResult who tells if the connection was canceled or failed, or if it has succeeded
        /// </returns>
        Task<ConnectionResult> Connect(Func<ConnectionResult, Task> endConnectionHandler = null);
        
        /// <summary>
        /// Disconnect SeldeTo Connect user
        /// </summary>
        Task<DisconnectionResult> Disconnect();
    }
}
