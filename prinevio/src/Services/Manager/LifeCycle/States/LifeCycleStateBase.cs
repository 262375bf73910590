/*
 * Default ILifeCycleState behavior shared by the concrete states, all acting through the services
 * in LifeCycleStateContext. Entering a state installs its UpdateStrategy on the model updater and
 * runs an update if needed. App start refreshes the calendar notification and local-auth
 * eligibility. Resume refreshes eligibility, checks the session, then updates the model for the
 * sleep time, and Next delegates to the transition strategy.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using prinevio.Sources.Services.Manager.Updater;
using SeldeTo.Core.Services.LifeCycleState;

namespace prinevio.Sources.Services.Manager.LifeCycle.States
{
    using System;

    public class LifeCycleStateBase : ILifeCycleState
    {
        public readonly LifeCycleStateContext Context;

        /// <summary>
        /// Null unless a subclass constructor sets it; OnEnter passes whatever is here to
        /// SetUpdateStrategy.
        /// </summary>
        public IModelUpdateStrategy UpdateStrategy { get; set; } = null;

        public LifeCycleStateBase(LifeCycleStateContext context)
        {
            this.Context = context;
        }


        public virtual async Task OnAppStart(EventArgs evt)
        {
            await this.Context.NewStatusUpdateCalendarLocalNotification.UpdateNewStatusUpdateCalendarNotification();
            await Context.LocalAuthEligibility.RefreshEligibility();
        }

        public virtual async Task OnAppResume(long sleepTime, EventArgs evt)
        {
            await Context.LocalAuthEligibility.RefreshEligibility();
            // Set on every resume, before CheckSession runs.
            this.Context.SessionExpiredHandler.RedirectsToRoot = true;
            await this.Context.SessionManager.CheckSession();
            // The sleep time passed to resume is forwarded to the updater as is.
            await this.Context.ModelUpdater.Update(sleepTime);
        }

        public virtual Task OnAppSleep(long sleepTime)
        {
            return Task.FromResult(0);
        }

        public virtual async Task<bool> OnEnter()
        {
            Context.ModelUpdater.SetUpdateStrategy(this.UpdateStrategy);
            await Context.ModelUpdater.UpdateIfNeeded();

            return true;
        }

        public virtual Task OnExit()
        {
            return Task.FromResult(0);
        }

        public virtual Task<Type> Next(Dictionary<string, object> parameters = null)
        {
            return Context.TransitionStrategy.GetNextState(parameters);
        }
    }
}
