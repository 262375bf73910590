/*
 * Transient state that branches on configuration availability. Entering it runs no model update,
 * and Next waits until the configuration manager is ready before choosing session restore or the
 * no-config state.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace prinevio.Sources.Services.Manager.LifeCycle.States
{
    public class CheckConfigLifeCycleState : LifeCycleStateBase
    {
        public CheckConfigLifeCycleState(LifeCycleStateContext context) : base(context)
        {
        }

        /// <summary>
        /// Does not call the base OnEnter, so no update strategy is installed and UpdateIfNeeded is
        /// not run; the result is false.
        /// </summary>
        public override Task<bool> OnEnter()
        {
            return Task.FromResult(false);
        }

        public override async Task<Type> Next(Dictionary<string, object> parameters = null)
        {
            // The choice is made only after Ready completes, so Next does not finish while
            // configuration is still loading.
            await Context.ConfigurationManager.Ready();

            if (Context.ConfigurationManager.IsConfigurationAvailable())
            {
                return typeof(SessionRestoreLifeCycleState);
            }
            else
            {
                return typeof(DefaultNoConfigLifeCycleState);
            }
        }
    }
}
