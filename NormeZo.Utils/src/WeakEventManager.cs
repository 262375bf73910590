using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace NormeZo.Utils
{
	/// <summary>
	/// Keeps event handlers by event name without keeping their targets alive: a handler whose
	/// target has been collected is no longer called and is dropped on the next HandleEvent.
	/// </summary>
	public class WeakEventManager
	{
		class Subscription
		{
			public WeakReference Target;
			public MethodInfo Method;
		}

		readonly Dictionary<string, List<Subscription>> _subscriptions = new Dictionary<string, List<Subscription>>();

		public void AddEventHandler(string eventName, EventHandler handler)
		{
			Add(eventName, handler);
		}

		public void AddEventHandler<TEventArgs>(string eventName, EventHandler<TEventArgs> handler)
		{
			Add(eventName, handler);
		}

		public void RemoveEventHandler(string eventName, EventHandler handler)
		{
			Remove(eventName, handler);
		}

		public void RemoveEventHandler<TEventArgs>(string eventName, EventHandler<TEventArgs> handler)
		{
			Remove(eventName, handler);
		}

		/// <summary>
		/// Calls the live handlers of the event, in the order they were added.
		/// </summary>
		public void HandleEvent(object sender, object args, string eventName)
		{
			var toCall = new List<KeyValuePair<object, MethodInfo>>();

			lock (_subscriptions)
			{
				if (!_subscriptions.TryGetValue(eventName, out var list))
				{
					return;
				}

				list.RemoveAll(s => s.Target != null && !s.Target.IsAlive);
				foreach (var subscription in list)
				{
					var target = subscription.Target?.Target;
					if (subscription.Target == null || target != null)
					{
						toCall.Add(new KeyValuePair<object, MethodInfo>(target, subscription.Method));
					}
				}
			}

			// Handlers run outside the lock, so a handler may add or remove handlers.
			foreach (var call in toCall)
			{
				try
				{
					call.Value.Invoke(call.Key, new[] { sender, args });
				}
				catch (TargetInvocationException e) when (e.InnerException != null)
				{
					ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				}
			}
		}

		void Add(string eventName, Delegate handler)
		{
			if (handler == null)
			{
				return;
			}

			lock (_subscriptions)
			{
				if (!_subscriptions.TryGetValue(eventName, out var list))
				{
					list = new List<Subscription>();
					_subscriptions[eventName] = list;
				}

				// A static handler has no target to hold weakly.
				list.Add(new Subscription
				{
					Target = handler.Target == null ? null : new WeakReference(handler.Target),
					Method = handler.GetMethodInfo()
				});
			}
		}

		void Remove(string eventName, Delegate handler)
		{
			if (handler == null)
			{
				return;
			}

			lock (_subscriptions)
			{
				if (!_subscriptions.TryGetValue(eventName, out var list))
				{
					return;
				}

				// Like an event, one subscription is removed per call: the last one added.
				var index = list.FindLastIndex(s => s.Method == handler.GetMethodInfo()
					&& (s.Target == null ? handler.Target == null : s.Target.Target == handler.Target));
				if (index >= 0)
				{
					list.RemoveAt(index);
				}
			}
		}
	}
}
