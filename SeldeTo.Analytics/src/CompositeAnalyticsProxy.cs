/*
 * Passes every Screen, Event and Error call on to each proxy in the stored sequence, in
 * enumeration order, with the same key and the same argument array.
 */
using System.Collections.Generic;

namespace SeldeTo.Analytics
{
    public class CompositeAnalyticsProxy : IAnalyticsProxy
    {
        internal IEnumerable<IAnalyticsProxy> Instances { get; private set; }

        public CompositeAnalyticsProxy(IEnumerable<IAnalyticsProxy> instances)
        {
            Instances = instances;
        }

        public virtual void Screen(string key, params object[] args)
        {
            ForEach(p => p.Screen(key, args));
        }

        public virtual void Event(string key, params object[] args)
        {
            ForEach(p => p.Event(key, args));
        }

        public virtual void Error(string key, params object[] args)
        {
            ForEach(p => p.Error(key, args));
        }

        /// <summary>
        /// The sequence is enumerated again on every call. An exception from one proxy stops that
        /// call from reaching the proxies after it.
        /// </summary>
        private void ForEach(System.Action<IAnalyticsProxy> action)
        {
            foreach (var instance in Instances)
            {
                action.Invoke(instance);
            }
        }
    }
}
