/*
 * Routes string-keyed messages to handlers. Typed handlers are stored as plain objects in one
 * dictionary, and raw handlers, which take the whole argument array, are stored in another. Send
 * runs every typed handler for the key in registration order, then every raw handler. Generic
 * Action handlers are called through reflection, with ArgumentsResolver producing values for the
 * handler's generic parameter types. A plain Action is called directly.
 */
using SeldeTo.Analytics.Events;
using SeldeTo.Analytics.Exceptions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace SeldeTo.Analytics.Events
{
    public class EventBus : IEventBus
    {
        private const string InvokeMethodName = "Invoke";
        /// <summary>
        /// Each per-key list keeps registration order, which is also the call order. Keys compare
        /// case-sensitively using the default string comparer.
        /// </summary>
        private readonly IDictionary<string, List<Object>> _eventHandlers = new Dictionary<string, List<Object>>();
        private readonly IDictionary<string, List<Object>> _rawEventHandlers = new Dictionary<string, List<Object>>();

        public void Register(String key, Action handler)
        {
            RegisterObject(key, handler);
        }

        public void RegisterRaw(String key, Action<object[]> handler)
        {
            RegisterRawObject(key, handler);
        }

        public void Register<T>(String key, Action<T> handler)
        {
            RegisterObject(key, handler);
        }

        public void Register<T, U>(String key, Action<T, U> handler)
        {
            RegisterObject(key, handler);
        }

        public void Register<T, U, V>(String key, Action<T, U, V> handler)
        {
            RegisterObject(key, handler);
        }

        public void Register<T, U, V, W>(String key, Action<T, U, V, W> handler)
        {
            RegisterObject(key, handler);
        }

        public void Register<T, U, V, W, X>(String key, Action<T, U, V, W, X> handler)
        {
            RegisterObject(key, handler);
        }

        public void Register<T, U, V, W, X, Y>(String key, Action<T, U, V, W, X, Y> handler)
        {
            RegisterObject(key, handler);
        }

        public void Register<T, U, V, W, X, Y, Z>(String key, Action<T, U, V, W, X, Y, Z> handler)
        {
            RegisterObject(key, handler);
        }

        public void RegisterRawObject(String key, Object handler)
        {
            // Registering the same handler twice under one key throws. The check uses delegate
            // equality, meaning the same target and method, rather than reference identity.
            if (_rawEventHandlers.ContainsKey(key) && _rawEventHandlers[key].Contains(handler))
            {
                throw new HandlerAlreadyRegisteredException(key, handler);
            }

            if (!_rawEventHandlers.ContainsKey(key))
            {
                _rawEventHandlers[key] = new List<object>();
            }

            _rawEventHandlers[key].Add(handler);
        }

        /// <summary>
        /// Follows the same rules as RegisterRawObject but for the typed dictionary. A handler may
        /// sit in both dictionaries under one key, and would then run twice per Send.
        /// </summary>
        public void RegisterObject(String key, Object handler)
        {
            if (_eventHandlers.ContainsKey(key) && _eventHandlers[key].Contains(handler))
            {
                throw new HandlerAlreadyRegisteredException(key, handler);
            }

            if(!_eventHandlers.ContainsKey(key))
            {
                _eventHandlers[key] = new List<object>();
            }

            _eventHandlers[key].Add(handler);
        }

        public void Send(string key, params Object[] args)
        {
            // specific event handlers
            InvokeEventHandlers(key, args);

            // raw event handlers
            InvokeRawEventHandlers(key, args);
        }

        private void InvokeEventHandlers(String key, params Object[] args)
        {
            var handlers = _eventHandlers;
            if (!handlers.TryGetValue(key, out var keyHandlers) || keyHandlers == null || keyHandlers.Count == 0)
            {
                // An unknown key or an empty list means nothing is called and no error is raised.
                return;
            }

            foreach (var handler in keyHandlers)
            {
                var handlerType = handler.GetType();
                // Generic Action types take the reflection path, where Invoke is looked up with
                // exactly the generic arguments; for example, Action<string,int> finds
                // Invoke(string,int).
                if (handlerType.IsConstructedGenericType)
                {
                    var parameterTypes = handlerType.GenericTypeArguments;

                    var methodInfo = handlerType.GetRuntimeMethod(InvokeMethodName, parameterTypes);
                    methodInfo.Invoke(handler, new ArgumentsResolver(args).Resolve(parameterTypes));
                }
                else
                {
                    (handler as Action)();
                }
            }
        }

        private void InvokeRawEventHandlers(String key, params Object[] args)
        {
            var handlers = _rawEventHandlers;
            if (!handlers.TryGetValue(key, out var keyHandlers) || keyHandlers == null || keyHandlers.Count == 0)
            {
                return;
            }

            // Each raw handler receives the same args array that was passed to Send, so a change
            // one handler makes is seen by the next.
            foreach (var handler in keyHandlers)
            {
                (handler as Action<Object[]>)(args);
            }
        }
    }
}
