using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SeldeTo.Core.Services.LifeCycleState
{
    /// <summary>
    /// One step in the app's flow; the manager enters it, forwards app events, and asks Next for
    /// the following state type.
    /// </summary>
    public interface ILifeCycleState
    {
        /// <summary>
        /// State will be entered
        /// Return false, if state don't want / cannot be entered
        /// </summary>
        Task<bool> OnEnter();


        /// <summary>
        /// State will be exited
        /// </summary>
        Task OnExit();

        /// <summary>
        /// App just started or relaunched
        /// </summary>
        Task OnAppStart(EventArgs evt);

        /// <summary>
        /// App just restarted
        /// </summary>
        Task OnAppResume(long sleepTime, EventArgs evt);


        /// <summary>
        /// App is sleeping
        /// </summary>
        Task OnAppSleep(long sleepTime);

        /// <summary>
        /// Returns the next state type
        /// </summary>
        Task<Type> Next(Dictionary<string,object> parameters = null);
    }
}
