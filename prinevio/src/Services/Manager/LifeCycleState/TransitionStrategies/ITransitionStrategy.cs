/*
 * Picks the type of the next state asynchronously from named parameters, unlike the synchronous
 * interface of the same name under ApplicationLifeCycle.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace prinevio.Sources.Services.Manager.LifeCycleState.TransitionStrategies
{
    public interface ITransitionStrategy
    {
        Task<Type> GetNextState(Dictionary<string, object> parameters);
    }
}
