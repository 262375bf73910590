using System;
using NormeZo.Net.Events;

namespace NormeZo.Net.Impl
{
    /// <summary>
    /// Http Event Dispatcher
    /// </summary>
    public interface IHttpEventDispatcher
    {
        /// <summary>
        /// Event of a request success
        /// </summary>
        event EventHandler<HttpResponseEvent> OnResponse;

        /// <summary>
        /// Event of a request has an error
        /// </summary>
        event EventHandler<HttpErrorEvent> OnError;
    }
}
