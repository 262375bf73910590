/*
 * Grants exclusive hold on named domains and raises weakly referenced events when one is locked or
 * unlocked. TryLockDomain makes a quick check without the mutex, then re-checks and sets the flag
 * under it, so only one of several concurrent callers gets true for a domain. UnlockDomain removes
 * the entry under the same mutex. Both events fire inside the critical section, so notifications
 * follow the order in which the state changed.
 */
using NormeZo.Utils.Commands;
using System.Collections.Concurrent;

namespace NormeZo.Utils
{
	internal class ExclusiveDomainManager : IExclusiveDomainManager
	{
		const string EVENT_DOMAIN_LOCKED = "DomainLocked";
		const string EVENT_DOMAIN_UNLOCKED = "DomainUnlocked";

		readonly ConcurrentDictionary<string, bool> _domains = new ConcurrentDictionary<string, bool>();
		readonly WeakEventManager _eventManager = new WeakEventManager();
		readonly object _mutex = new object();

		public class DomainEventArgs : System.EventArgs
		{
			public string Domain { get; private set; }

			public DomainEventArgs(string domainName)
			{
				Domain = domainName;
			}
		}

		public event System.EventHandler<ExclusiveDomainManager.DomainEventArgs> DomainLocked
		{
			add { _eventManager.AddEventHandler(EVENT_DOMAIN_LOCKED, value); }
			remove { _eventManager.RemoveEventHandler(EVENT_DOMAIN_LOCKED, value); }
		}

		public event System.EventHandler<ExclusiveDomainManager.DomainEventArgs> DomainUnlocked
		{
			add { _eventManager.AddEventHandler(EVENT_DOMAIN_UNLOCKED, value); }
			remove { _eventManager.RemoveEventHandler(EVENT_DOMAIN_UNLOCKED, value); }
		}

		public bool IsDomainLocked(string domain)
		{
			return _domains.TryGetValue(domain, out bool value) && value;
		}

		public bool TryLockDomain(string domain)

		{
			// handle concurrent accesses
			if (_domains.TryGetValue(domain, out bool value) && value)
			{
				return false;
			}

			var locked = false;

			lock (_mutex)
			{
				// still not locked...
				if (!_domains.TryGetValue(domain, out value) || !value)
				{
					_domains[domain] = true;
					locked = true;
				}

				// fire the event while in the critical section
				if (locked)
				{
					_eventManager.HandleEvent(this, new DomainEventArgs(domain), EVENT_DOMAIN_LOCKED);
				}
			}

			return locked;
		}


		public void UnlockDomain(string domain)
		{
			lock (_mutex)
			{
				// The out value is the stored flag, which TryLockDomain only ever sets to true;
				// unlocking a domain that was never locked finds nothing and raises no event.
				_domains.TryRemove(domain, out bool removed);
				if (removed)
				{
					_eventManager.HandleEvent(this, new DomainEventArgs(domain), EVENT_DOMAIN_UNLOCKED);
				}
			}

		}
	}
}
