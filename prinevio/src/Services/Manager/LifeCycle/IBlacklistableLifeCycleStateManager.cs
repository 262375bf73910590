/*
 * Adds to the life cycle state manager a way to set the state type used once the app is
 * blacklisted.
 */
using System;
using SeldeTo.Core.Services.LifeCycleState;

namespace prinevio.Sources.Services.Manager.LifeCycle
{
    public interface IBlacklistableLifeCycleStateManager : ILifeCycleStateManager
    {
        void SetAppBlacklistedState(Type blacklistedState);
    }
}
