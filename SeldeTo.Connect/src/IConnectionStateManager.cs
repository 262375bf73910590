namespace SeldeTo.Connect
{
    using System;

    /// <summary>
    /// Interface that notifies the changes of the SeldeTo Connect authentification.
    /// </summary>
    /// <remarks>
    /// This interface <em>does not handle any connectivity check</em>.
    /// A dedicated component and service should be plugged in to enhance this behaviour.
    /// </remarks>
    /// <seealso cref="IConnectionExecutor"/>
    public interface IConnectionStateManager
    {
        /// <summary>
        /// Occurs when connection state changes.
        /// </summary>
        event Action<bool> ConnectionChanged;

        /// <summary>
        /// Gets a value indicating whether the connection state changes. True: Connected, false: Disconnected.
        /// </summary>
        /// <remarks>
        /// This does only handle the connectivity state and should not be confused with SeldeTo's authentication.
        /// </remarks>
        bool IsConnected { get; }
    }
}
