/*
 * Cached service that subscribes to UserSessionDidEnd when a messenger is given. Subclasses
 * override OnSessionEnded to react; the base handler does nothing.
 */
using GalaSoft.MvvmLight.Messaging;
using prinevio.Sources.Messaging;
using NormeZo.Cache;

namespace prinevio.Sources.Services
{
    public class SessionAwareCachedService : CachedService
    {
        public SessionAwareCachedService(IMessenger messenger = null) : base()
        {
            messenger?.Register<UserSessionDidEnd>(this, OnSessionEnded);
        }

        /// <summary>
        /// Chains to the messenger constructor, so registration happens before the cache is
        /// assigned.
        /// </summary>
        public SessionAwareCachedService(ICache cache, IMessenger messenger = null) : this(messenger)
        {
            this.Cache = cache;
        }

        public virtual void OnSessionEnded(UserSessionDidEnd message)
        {
        }
    }
}
