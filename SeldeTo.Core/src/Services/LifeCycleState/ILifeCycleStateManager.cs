using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SeldeTo.Core.Services.LifeCycleState
{
    public interface ILifeCycleStateManager
    {

        ILifeCycleState CurrentState { get; }


        /// <summary>
        /// Initial State same as CurrentState, if CurrentState is undefined
        /// </summary>
        void Register(ILifeCycleState state);

        /// <summary>
        /// sleepTime is a long count of time asleep; its unit is set by whoever calls.
        /// </summary>
        void OnAppResume(long sleepTime, EventArgs evt);

        void OnAppSleep(long sleepTime);

        /// <summary>
        /// defaultState is a type, so states are found by type among those registered.
        /// </summary>
        Task Start(Type defaultState);

        /// <summary>
        /// Returns the next state type
        /// </summary>
        Task Next(Dictionary<string, object> parameters = null);
    }
}
