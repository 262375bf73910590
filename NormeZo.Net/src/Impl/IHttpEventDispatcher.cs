/*
 * Exposes the same OnError and OnResponse events as IHttpService.
 */
using System;
using NormeZo.Net.Events;

namespace NormeZo.Net.Impl
{
    public interface IHttpEventDispatcher
    {
        event EventHandler<HttpErrorEvent> OnError;
        event EventHandler<HttpResponseEvent> OnResponse;
    }
}
