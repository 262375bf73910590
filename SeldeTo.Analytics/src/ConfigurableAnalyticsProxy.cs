/*
 * Routes string keys to registered handlers through two EventBus instances: one for screens, and
 * one shared by events and errors. Register, RegisterRaw and Send are the only places that touch a
 * bus. Each of them logs a failure and then either rethrows it or swallows it, depending on the
 * flag fixed at construction. Handlers must be registered under a key before Screen, Event or
 * Error can reach them. How a key is matched to its handlers, and how the arguments reach them, is
 * up to the bus.
 */
using SeldeTo.Analytics.Events;
using System;
using NormeZo.LoggerFacade;

namespace SeldeTo.Analytics
{
    public class ConfigurableAnalyticsProxy : IConfigurableAnalyticsProxy
    {
        private static readonly ILogger Logger = Log.ForContext<ConfigurableAnalyticsProxy>();
        /// <summary>
        /// Holds the handlers from both RegisterEvent and RegisterError, and both Event and Error
        /// send on it. Event keys and error keys therefore share one key space.
        /// </summary>
        private readonly EventBus _events = new EventBus();
        /// <summary>
        /// Kept apart from _events, so a screen key is looked up only among screen registrations,
        /// even when it equals an event key.
        /// </summary>
        private readonly EventBus _screens = new EventBus();

        /// <summary>
        /// Set once in the constructor. When true, failures are logged and swallowed. When false
        /// (the default), they are logged and rethrown to the caller.
        /// </summary>
        private readonly bool _silentErrors;

        public ConfigurableAnalyticsProxy(bool silentErrors = false)
        {
            _silentErrors = silentErrors;
        }

        #region RegisterEvent

        /// <summary>
        /// Every typed overload, from zero to seven parameters, hands its delegate as a plain
        /// object to Register. Fitting the sent arguments to the delegate's parameters is left to
        /// EventBus.
        /// </summary>
        public void RegisterEvent(string key, Action handler)
        {
            Register(_events, key, handler);
        }

        /// <summary>
        /// A raw handler gets the whole argument array as it was sent, without per-argument typing.
        /// </summary>
        public void RegisterRawEvent(string key, Action<object[]> handler)
        {
            RegisterRaw(_events, key, handler);
        }

        public void RegisterEvent<T>(string key, Action<T> handler)
        {
            Register(_events, key, handler);
        }

        public void RegisterEvent<T, U>(string key, Action<T, U> handler)
        {
            Register(_events, key, handler);
        }

        public void RegisterEvent<T, U, V>(string key, Action<T, U, V> handler)
        {
            Register(_events, key, handler);
        }

        public void RegisterEvent<T, U, V, W>(string key, Action<T, U, V, W> handler)
        {
            Register(_events, key, handler);
        }

        public void RegisterEvent<T, U, V, W, X>(string key, Action<T, U, V, W, X> handler)
        {
            Register(_events, key, handler);
        }

        public void RegisterEvent<T, U, V, W, X, Y>(string key, Action<T, U, V, W, X, Y> handler)
        {
            Register(_events, key, handler);
        }

        public void RegisterEvent<T, U, V, W, X, Y, Z>(string key, Action<T, U, V, W, X, Y, Z> handler)
        {
            Register(_events, key, handler);
        }

        #endregion RegisterEvent

        #region RegisterError

        /// <summary>
        /// Error registrations go to _events, the same bus as RegisterEvent, so an error and an
        /// event registered under the same key sit on the same bus.
        /// </summary>
        public void RegisterError(string key, Action handler)
        {
            Register(_events, key, handler);
        }

        public void RegisterRawError(string key, Action<object[]> handler)
        {
            RegisterRaw(_events, key, handler);
        }

        public void RegisterError<T>(string key, Action<T> handler)
        {
            Register(_events, key, handler);
        }

        public void RegisterError<T, U>(string key, Action<T, U> handler)
        {
            Register(_events, key, handler);
        }

        public void RegisterError<T, U, V>(string key, Action<T, U, V> handler)
        {
            Register(_events, key, handler);
        }

        public void RegisterError<T, U, V, W>(string key, Action<T, U, V, W> handler)
        {
            Register(_events, key, handler);
        }

        public void RegisterError<T, U, V, W, X>(string key, Action<T, U, V, W, X> handler)
        {
            Register(_events, key, handler);
        }

        public void RegisterError<T, U, V, W, X, Y>(string key, Action<T, U, V, W, X, Y> handler)
        {
            Register(_events, key, handler);
        }

        public void RegisterError<T, U, V, W, X, Y, Z>(string key, Action<T, U, V, W, X, Y, Z> handler)
        {
            Register(_events, key, handler);
        }

        #endregion RegisterError

        #region RegisterScreen

        /// <summary>
        /// Screen registrations go only to _screens, which only Screen sends on.
        /// </summary>
        public void RegisterScreen(string key, Action handler)
        {
            Register(_screens, key, handler);
        }

        public void RegisterRawScreen(string key, Action<object[]> handler)
        {
            RegisterRaw(_screens, key, handler);
        }

        public void RegisterScreen<T>(string key, Action<T> handler)
        {
            Register(_screens, key, handler);
        }

        public void RegisterScreen<T, U>(string key, Action<T, U> handler)
        {
            Register(_screens, key, handler);
        }

        public void RegisterScreen<T, U, V>(string key, Action<T, U, V> handler)
        {
            Register(_screens, key, handler);
        }

        public void RegisterScreen<T, U, V, W>(string key, Action<T, U, V, W> handler)
        {
            Register(_screens, key, handler);
        }

        public void RegisterScreen<T, U, V, W, X>(string key, Action<T, U, V, W, X> handler)
        {
            Register(_screens, key, handler);
        }

        public void RegisterScreen<T, U, V, W, X, Y>(string key, Action<T, U, V, W, X, Y> handler)
        {
            Register(_screens, key, handler);
        }

        public void RegisterScreen<T, U, V, W, X, Y, Z>(string key, Action<T, U, V, W, X, Y, Z> handler)
        {
            Register(_screens, key, handler);
        }

        #endregion RegisterScreen

        public void Screen(string key, params object[] args)
        {
            Send(_screens, key, args);
        }

        public void Event(string key, params object[] args)
        {
            Send(_events, key, args);
        }

        /// <summary>
        /// Sends on _events with the same call as Event, so Error("k", ...) and Event("k", ...)
        /// reach the same registrations.
        /// </summary>
        public void Error(string key, params object[] args)
        {
            Send(_events, key, args);
        }

        /// <summary>
        /// The handler is typed object so that every generic overload can funnel into this single
        /// call.
        /// </summary>
        private void Register(EventBus bus, string key, object handler)
        {
            try
            {
                bus.RegisterObject(key, handler);
            }
            catch (Exception ex)
            {
                Logger.Error("Can't Register event {0}, reason {1}", key, ex.Message, ex);
                // A bare throw rethrows the original exception with its stack trace intact, after
                // it has been logged.
                if (!_silentErrors)
                {
                    throw;
                }
            }
        }

        private void RegisterRaw(IEventBus bus, string key, Action<object[]> handler)
        {
            try
            {
                bus.RegisterRaw(key, handler);
            }
            catch (Exception ex)
            {
                Logger.Error("Can't register event {0}, reason {1}", key, ex.Message, ex);
                if (!_silentErrors)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Any exception that escapes bus.Send is logged here and then rethrown or swallowed
        /// according to _silentErrors.
        /// </summary>
        private void Send(IEventBus bus, string key, object[] args)
        {
            try
            {
                bus.Send(key, args);
            }
            catch (Exception ex)
            {
                Logger.Error("Can't send event {0}, reason {1}", key, ex.Message, ex);
                if (!_silentErrors)
                {
                    throw;
                }
            }
        }
    }
}
