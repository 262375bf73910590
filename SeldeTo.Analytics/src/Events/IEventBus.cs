/*
 * Contract for a keyed message bus. Handlers take no argument, one to seven typed arguments, or
 * the raw object array, and Send passes its arguments to every handler registered under the key.
 */
using System;

namespace SeldeTo.Analytics.Events
{
    public interface IEventBus
    {
        void Register(String key, Action handler);
        void Register<T>(String key, Action<T> handler);
        void Register<T, U>(String key, Action<T, U> handler);
        void Register<T, U, V>(String key, Action<T, U, V> handler);
        void Register<T, U, V, W>(String key, Action<T, U, V, W> handler);
        void Register<T, U, V, W, X>(String key, Action<T, U, V, W, X> handler);
        void Register<T, U, V, W, X, Y>(String key, Action<T, U, V, W, X, Y> handler);
        void Register<T, U, V, W, X, Y, Z>(String key, Action<T, U, V, W, X, Y, Z> handler);

        void RegisterRaw(String key, Action<object[]> handler);
        void Send(string key, params Object[] args);
    }
}
