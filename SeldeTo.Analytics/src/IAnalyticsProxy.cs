/*
 * Defines the analytics proxy: three entry points, Screen, Event and Error, each taking a key and
 * loose arguments. A configurable variant lets callers attach handlers to those keys, in three
 * matching groups. Each group has a no-argument form, a raw object[] form and one- to
 * seven-argument forms, the same shapes IEventBus accepts. The provider modules register
 * ConfigurableAnalyticsProxy under the configurable interface by name, and as IAnalyticsProxy
 * under AnalyticsModule.KEY, which is how the composite reaches it.
 */
using System;

namespace SeldeTo.Analytics
{
    /// <summary>
    /// Implemented by each provider's proxy and by CompositeAnalyticsProxy, which the container
    /// hands out as the single IAnalyticsProxy.
    /// </summary>
    public interface IAnalyticsProxy
    {
        void Screen(string key, params object[] args);
        void Event(string key, params object[] args);
        void Error(string key, params object[] args);
    }

    public interface IConfigurableAnalyticsProxy : IAnalyticsProxy
    {
        /// <summary>
        /// Event handlers. RegisterError and RegisterScreen below follow the same overload pattern
        /// for their own category.
        /// </summary>
        void RegisterEvent(string key, Action handler);
        void RegisterRawEvent(string key, Action<object[]> handler);
        void RegisterEvent<T>(string key, Action<T> handler);
        void RegisterEvent<T, U>(string key, Action<T, U> handler);
        void RegisterEvent<T, U, V>(string key, Action<T, U, V> handler);
        void RegisterEvent<T, U, V, W>(string key, Action<T, U, V, W> handler);
        void RegisterEvent<T, U, V, W, X>(string key, Action<T, U, V, W, X> handler);
        void RegisterEvent<T, U, V, W, X, Y>(string key, Action<T, U, V, W, X, Y> handler);
        void RegisterEvent<T, U, V, W, X, Y, Z>(string key, Action<T, U, V, W, X, Y, Z> handler);

        void RegisterError(string key, Action handler);
        void RegisterRawError(string key, Action<object[]> handler);
        void RegisterError<T>(string key, Action<T> handler);
        void RegisterError<T, U>(string key, Action<T, U> handler);
        void RegisterError<T, U, V>(string key, Action<T, U, V> handler);
        void RegisterError<T, U, V, W>(string key, Action<T, U, V, W> handler);
        void RegisterError<T, U, V, W, X>(string key, Action<T, U, V, W, X> handler);
        void RegisterError<T, U, V, W, X, Y>(string key, Action<T, U, V, W, X, Y> handler);
        void RegisterError<T, U, V, W, X, Y, Z>(string key, Action<T, U, V, W, X, Y, Z> handler);

        void RegisterScreen(string key, Action handler);
        void RegisterRawScreen(string key, Action<object[]> handler);
        void RegisterScreen<T>(string key, Action<T> handler);
        void RegisterScreen<T, U>(string key, Action<T, U> handler);
        void RegisterScreen<T, U, V>(string key, Action<T, U, V> handler);
        void RegisterScreen<T, U, V, W>(string key, Action<T, U, V, W> handler);
        void RegisterScreen<T, U, V, W, X>(string key, Action<T, U, V, W, X> handler);
        void RegisterScreen<T, U, V, W, X, Y>(string key, Action<T, U, V, W, X, Y> handler);
        void RegisterScreen<T, U, V, W, X, Y, Z>(string key, Action<T, U, V, W, X, Y, Z> handler);
    }
}
