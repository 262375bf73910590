/*
 * Decides which lifecycle state type to move to after a navigation. It resolves a page key to a
 * feature through the features-pages service. It then maps that feature, and for some features
 * whether the session is valid, to a state type. The result is null whenever the state should not
 * change: there is no usable page key, the page has no feature, or the chosen type is already the
 * current state's type.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using SeldeTo.Core.Services.FeaturesPages;
using SeldeTo.Core.Services.LifeCycleState;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Services.Authenticated;
using prinevio.Sources.Services.Manager.LifeCycle.States;
using prinevio.Sources.Services.Pages.Features;

namespace prinevio.Sources.Services.Manager.LifeCycleState.TransitionStrategies
{
    public class NavigationBasedTransitionStrategy : ITransitionStrategy
    {
        private readonly ILoginNavigationService _navigationService;
        private readonly IFeaturesPagesService<IFeature> _featuresPagesService;
        private readonly ISessionManager _sessionManager;
        private readonly ILifeCycleStateManager _stateManager;

        public NavigationBasedTransitionStrategy(ILoginNavigationService navigationService, 
                    IFeaturesPagesService<IFeature> featuresPagesService, ISessionManager sessionManager, ILifeCycleStateManager stateManager) {
            _navigationService = navigationService;
            _featuresPagesService = featuresPagesService;
            _sessionManager = sessionManager;
            _stateManager = stateManager;
        }

        
        /// <summary>
        /// Completes synchronously. A null result means "no transition", not an error.
        /// </summary>
        public Task<Type> GetNextState(Dictionary<string, object> parameters) {
            // A missing key, a null dictionary or a non-string value all yield null here, because
            // `as string` gives null on a type mismatch.
            string newPageKey = (parameters?.ContainsKey("NewPageKey") ?? false) 
                                    ? parameters["NewPageKey"] as string 
                                    : null;
            // A blank or whitespace key falls back to the page the navigation service currently
            // shows.
            if (string.IsNullOrWhiteSpace(newPageKey)) {
                newPageKey = _navigationService.Current.PageKey;
            }

            if (!string.IsNullOrWhiteSpace(newPageKey)) {
                IFeature currentFeature = _featuresPagesService.GetFeatureForPage(newPageKey);
                if (currentFeature != null) {
                    // This starting value is kept for the DEBUG case. A DEBUG page therefore maps
                    // to the not-connected default whatever the session state is.
                    var state = typeof(DefaultNotConnectedLifeCycleState);
                    switch (currentFeature.FeatureName) {
                        case FeatureName.AGENCY:
                            // For example, an AGENCY page with a valid session gives
                            // AgencyConnectedLifeCycleState; with an invalid session it gives
                            // AgencyNotConnectedLifeCycleState.
                            state = _sessionManager.IsSessionValid() 
                                ? typeof(AgencyConnectedLifeCycleState) 
                                : typeof(AgencyNotConnectedLifeCycleState);
                            break;
                        case FeatureName.AGENT:
                            state = typeof(AgentLifeCycleState);
                            break;
                        case FeatureName.STATUS_UPDATE:
                            state = typeof(StatusUpdateLifeCycleState);
                            break;
                        case FeatureName.MAIL:
                            state = typeof(MailsLifeCycleState);
                            break;
                        case FeatureName.COMPENSATION:
                            state = typeof(UserDetailLifeCycleState);
                            break;
                        case FeatureName.ONBOARDING:
                            state = typeof(OnboardingLifeCycleState);
                            break;
                        case FeatureName.DEBUG:
                            break;
                        default: 
                            // Any feature not listed above falls back to a default state chosen by
                            // session validity.
                            state = _sessionManager.IsSessionValid() 
                                ? typeof(DefaultConnectedLifeCycleState) 
                                : typeof(DefaultNotConnectedLifeCycleState);
                            break;
                    }
                    return CheckAndReturn(state);
                }
            }

            // Reached when no page key could be found or the page belongs to no feature.
            return CheckAndReturn(null);
        }

        /// <summary>
        /// Suppresses a transition to the state already active. The check compares exact runtime
        /// types, so a subclass of the target does not count as a match. If the manager has no
        /// current state, any non-null target is returned.
        /// </summary>
        private Task<Type> CheckAndReturn(Type nextState) {
            return Task.FromResult(nextState != null 
                    && _stateManager.CurrentState?.GetType() != nextState 
                ? nextState 
                : null);
        }
    }
}
