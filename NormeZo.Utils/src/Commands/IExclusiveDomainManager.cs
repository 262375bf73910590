/*
 * Internal contract for taking, releasing and querying locks on domains named by strings, with
 * events raised when a domain becomes locked or unlocked.
 */
using System;

namespace NormeZo.Utils.Commands
{
    internal interface IExclusiveDomainManager
    {
        event EventHandler<ExclusiveDomainManager.DomainEventArgs> DomainLocked;
        event EventHandler<ExclusiveDomainManager.DomainEventArgs> DomainUnlocked;

        bool TryLockDomain(string domain);
        void UnlockDomain(string domain);
        bool IsDomainLocked(string domain);
    }
}
