/*
 * Lifecycle state whose entry disables the auth filter and runs the base entry with the
 * config-only update strategy, then reports false. Next picks OnboardingLifeCycleState when the
 * navigation service's current page maps to the onboarding feature, and CheckConfigLifeCycleState
 * otherwise, including when there is no page key or no matching feature.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using prinevio.Sources.Services.Pages.Features;

namespace prinevio.Sources.Services.Manager.LifeCycle.States
{
    using Manager.Updater.Strategy;

    public class StartLifeCycleState : LifeCycleStateBase
    {
        public StartLifeCycleState(LifeCycleStateContext stateContext) : base(stateContext)
        {
            this.UpdateStrategy = stateContext.UpdateStrategyFactory.StrategyWithConfigOnly();
        }
 
        public override async Task<bool> OnEnter()
        {
            Context.AuthFilterService.IsEnabled = false;
            // Runs the base entry so that the config-only strategy is installed and UpdateIfNeeded
            // runs before the result is returned.
            await base.OnEnter();

            // Override onAppStart for state none because session restore is not done - wait session restore state
            return false;
        }

        public override Task<Type> Next(Dictionary<string, object> parameters = null)
        {
            var feature = GetFeatureForCurrentPage();
            if (feature != null && feature.Equals(Features.ONBOARDING))
            {
                return Task.FromResult(typeof(OnboardingLifeCycleState));
            }
            else
            {
                return Task.FromResult(typeof(CheckConfigLifeCycleState));
            }
        }

        private IFeature GetFeatureForCurrentPage()
        {
            // Current must not be null here; a null, empty or whitespace page key gives no
            // feature, so Next goes to the config check.
            var currentPageKey = Context.NavigationService.Current.PageKey;
            if (!string.IsNullOrWhiteSpace(currentPageKey))
            {
                return Context.FeaturesPageService.GetFeatureForPage(currentPageKey);
            }

            return null;
        }
    }
}
