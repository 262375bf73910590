/*
 * Picks the type of the next state from an untyped argument, synchronously.
 */
using System;

namespace prinevio.Sources.Services.Manager.ApplicationLifeCycle.TransitionStrategies
{
    public interface ITransitionStrategy
    {
        Type GetNextState(object obj);
    }
}
