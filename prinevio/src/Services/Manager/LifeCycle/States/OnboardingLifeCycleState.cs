/*
 * Lifecycle state active while onboarding pages are shown. Entering it disables the auth filter,
 * replaces the navigation service's session-expired delegate with one that only logs, creates a
 * fresh completion source and listens for OnboardingDoneMessage. Exiting restores the delegate and
 * stops listening; the auth filter stays off until another state turns it on. Next stays put until
 * navigation targets a page whose feature is not onboarding, then waits for the onboarding-done
 * message before moving to CheckConfigLifeCycleState.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using prinevio.Sources.Messaging;
using prinevio.Sources.Services.Pages.Features;
using prinevio.Sources.Services.Storage;
using NormeZo.LoggerFacade;
using Xamarin.Forms;

namespace prinevio.Sources.Services.Manager.LifeCycle.States
{
    using prinevio.Sources.Services.Authenticated;

    public class OnboardingLifeCycleState : LifeCycleStateBase
    {
        private readonly ILogger Logger = Log.ForContext<OnboardingLifeCycleState>();

        private readonly IStorageCleanerService _storageCleaner;
        /// <summary>
        /// Delegate that was in place before entry, put back by OnExit.
        /// </summary>
        private Action<ILoginNavigationService> _origSessionExpiredDelegate;
        /// <summary>
        /// Recreated on each entry, completed by HandleOnboardingDone and awaited by Next.
        /// </summary>
        private TaskCompletionSource<object>   _onboardingDoneTcs;

        public OnboardingLifeCycleState(LifeCycleStateContext context, IStorageCleanerService storageCleaner) : base(context)
        {
            this._storageCleaner = storageCleaner;
        }

        /// <summary>
        /// Does not call the base OnEnter, so the updater keeps the previous state's strategy and
        /// no model update runs.
        /// </summary>
        public override Task<bool> OnEnter()
        {
            _origSessionExpiredDelegate             = Context.NavigationService.OnSessionExpiredDelegate;
            Context.AuthFilterService.IsEnabled         = false;
            Context.NavigationService.OnSessionExpiredDelegate = HandleSessionExpired;

            _onboardingDoneTcs = new TaskCompletionSource<object>();

            Context.Messenger.Register<OnboardingDoneMessage>(this, HandleOnboardingDone);

            return Task.FromResult(true);
        }

        public override Task OnExit()
        {
            Context.NavigationService.OnSessionExpiredDelegate = _origSessionExpiredDelegate;
            Context.Messenger.Unregister<OnboardingDoneMessage>(this);

            return Task.FromResult(0);
        }

        public override async Task<Type> Next(Dictionary<string, object> parameters = null)
        {
            // When NewPage is present, NewPageKey must be present as well, or the dictionary
            // indexer throws KeyNotFoundException.
            if (parameters != null && parameters.ContainsKey("NewPage"))
            {
                // The as casts give null for values of the wrong type, and a non-Page value keeps
                // the state where it is.
                var newPage    = parameters["NewPage"] as Page;
                var newPageKey = parameters["NewPageKey"] as string;

                if (newPage != null)
                {
                    var feature = Context.FeaturesPageService.GetFeatureForPage(newPageKey);
                    // Both an unknown page key (null feature) and an onboarding page keep the
                    // state; only a known non-onboarding feature leads on.
                    if (feature != null && !feature.Equals(Features.ONBOARDING))
                    {
                        // If the step in the onboarding we are going is not an onboarding step
                        // we proceed the app itself.
                        await _onboardingDoneTcs.Task;
                        // Reached only after an OnboardingDoneMessage has completed the task;
                        // until then this Next call does not finish.
                        return typeof(CheckConfigLifeCycleState);
                    }
                }
            }

            return null;
        }

        private void HandleOnboardingDone(OnboardingDoneMessage message)
        {
            // Only the Finished category clears session data, but any category completes the wait
            // in Next.
            if (message.Category == OnboardingDoneCategory.Finished)
            {
                _storageCleaner.CleanSessionData();
                Logger.Debug("session data has been cleared.");
            }

            // TrySetResult accepts repeated messages: the first completes the task and later ones
            // have no effect.
            _onboardingDoneTcs.TrySetResult(0);
        }

        /// <summary>
        /// Installed as the session-expired delegate during onboarding, so an expiry only logs and
        /// replaces whatever the previous delegate did.
        /// </summary>
        public void HandleSessionExpired(ILoginNavigationService loginNavService)
        {
            Logger.Debug("Skipped handling session expired event during onboarding.");
        }
    }
}
