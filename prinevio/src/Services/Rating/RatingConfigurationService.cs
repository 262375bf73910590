/*
 * Wires up the app's rating prompt by building five keyed triggers with thresholds and registering
 * them on the rating service. The triggers are then pulled from app-start, popup and status-update
 * events, and each popup event is also tagged for analytics. Configure must run before any of
 * these events fires, because the trigger fields stay null until then. A No answer resets the
 * app-start trigger through a handler that is attached in the constructor, so it exists even
 * before Configure.
 */
using System;
using System.Threading.Tasks;
using SeldeTo.Core.Services.LifeCycle;
using SeldeTo.Rating.Services;
using SeldeTo.Rating.Services.Message.Popup;
using SeldeTo.Rating.Triggers;
using SeldeTo.Analytics.Providers.AtInternet;
using prinevio.Sources.Constants;
using prinevio.Sources.Messaging;
using prinevio.Sources.Model.Config;
using prinevio.Sources.Services.Rating.Popup;
using GalaSoft.MvvmLight.Messaging;

namespace prinevio.Sources.Services.Rating
{
    public class RatingConfigurationService : IDisposable, IRatingConfigurationService
    {
        readonly IRatingService _ratingService;
        readonly IRatingPopupService _ratingMessageService;
        readonly IApplicationLifeCycle _applicationLifeCycle;
        readonly IAtInternetAnalyticsService _analyticsService;
        readonly IMessenger _messenger;
        readonly IConfigProvider _configProvider;

        const string OnAppStartTriggerKey = "on_start_trigger_key";
        const string OnRatingDisplayedTriggerKey = "on_rating_displayed_trigger_key";
        const string OnRatingCommentTriggerKey = "on_rating_comment_trigger_key";
        const string OnRatingDoneTriggerKey = "on_rating_done_trigger_key";
        const string OnStatusUpdateCompletedDoneKey = "on_status_update_completed_done_trigger_key";

        ITrigger OnAppStartTrigger;
        ITrigger OnRatingDisplayedTrigger;
        ITrigger OnRatingCommentTrigger;
        ITrigger OnRatingDoneTrigger;
        ITrigger OnStatusUpdateCompletedDone;

        public RatingConfigurationService(IRatingService ratingService,
            RatingPopupService ratingPopupService,
            IApplicationLifeCycle applicationLifeCycle,
            IAtInternetAnalyticsService analyticsService,
            IConfigProvider configProvider,
            IMessenger messenger)
        {
            _ratingService = ratingService;
            _ratingMessageService = ratingPopupService;
            _applicationLifeCycle = applicationLifeCycle;
            _analyticsService = analyticsService;
            _messenger = messenger;
            _configProvider = configProvider;

            // Subscribed in the constructor rather than in Configure, so it is attached exactly
            // once however many times Configure runs.
            _ratingMessageService.OnPopupResponseNo += HandleOnPopupResponseNo;
        }

        /// <summary>
        /// A blank or whitespace-only link, such as "  ", is stored as null rather than passed on
        /// to the popup service.
        /// </summary>
        public void UpdateApplicationStoreUrlFromConfiguration()
        {
            _ratingMessageService.ApplicationStoreUrl = !string.IsNullOrWhiteSpace(_configProvider.AppStoreRatingLink)
                                      ? _configProvider.AppStoreRatingLink
                                      : null;
        }

        /// <summary>
        /// Each call rebuilds the triggers and adds another handler to every event below, so
        /// calling it twice would pull each trigger and tag each action twice per event.
        /// </summary>
        public void Configure()
        {
            // App start (threshold 3) and status update (threshold 1) use the when-reached mode
            // and are pulled with TryToDisplayRating. Displayed (3), done (1) and comment (1) use
            // the until-reached mode and are pulled without an OnPull option.
            OnAppStartTrigger = new TriggerBuilder()
                .Key(OnAppStartTriggerKey)
                .Threshold(3)
                .CanDisplayRatingWhenThresholdReached()
                .Build()
                .RegisterOn(_ratingService);

            OnRatingDisplayedTrigger = new TriggerBuilder()
                .Key(OnRatingDisplayedTriggerKey)
                .Threshold(3)
                .CanDisplayRatingUntilThresholdReached()
                .Build()
                .RegisterOn(_ratingService);

            OnRatingDoneTrigger = new TriggerBuilder()
                .Key(OnRatingDoneTriggerKey)
                .Threshold(1)
                .CanDisplayRatingUntilThresholdReached()
                .Build()
                .RegisterOn(_ratingService);

            OnRatingCommentTrigger = new TriggerBuilder()
                .Key(OnRatingCommentTriggerKey)
                .Threshold(1)
                .CanDisplayRatingUntilThresholdReached()
                .Build()
                .RegisterOn(_ratingService);

            OnStatusUpdateCompletedDone = new TriggerBuilder()
                .Key(OnStatusUpdateCompletedDoneKey)
                .Threshold(1)
                .CanDisplayRatingWhenThresholdReached()
                .Build()
                .RegisterOn(_ratingService);

            // The trigger is pulled 2000 ms after the start event, with a request to try showing
            // the rating.
            _applicationLifeCycle.OnAppStart += async () =>
            {
                // WARNING hack : wait few seconds to leave Xamarin.Forms UI initializations
                await Task.Delay(2000);
                _ratingService.NotifyTriggerPulled(OnAppStartTrigger, OnPull.TryToDisplayRating);
            };

            _ratingMessageService.OnMessageShown += () =>
            {
                _ratingService.NotifyTriggerPulled(OnRatingDisplayedTrigger);
            };

            _ratingMessageService.OnPopupResponseYes += () =>
            {
                _ratingService.NotifyTriggerPulled(OnRatingDoneTrigger);
            };

            _ratingMessageService.OnPopupResponseComment += () =>
            {
                _ratingService.NotifyTriggerPulled(OnRatingCommentTrigger);
            };

            // This is a second Yes handler, separate from the trigger one; both run on each Yes,
            // in the order they were added.
            _ratingMessageService.OnPopupResponseYes += () =>
            {
                _analyticsService.TagAction(AnalyticsConstants.CLIC_BOUTON_NOTER);
            };

            // No now has two handlers: the reset added in the constructor and this analytics tag.
            _ratingMessageService.OnPopupResponseNo += () =>
            {
                _analyticsService.TagAction(AnalyticsConstants.CLIC_BOUTON_NON_MERCI);
            };

            _ratingMessageService.OnMessageShown += () =>
            {
                _analyticsService.TagAction(AnalyticsConstants.CLIC_POPUP_NOTATION);
            };

            _ratingMessageService.OnPopupResponseComment += () =>
            {
                _analyticsService.TagAction(AnalyticsConstants.CLIC_BOUTON_DONNER_AVIS);
            };
        }

        /// <summary>
        /// Resets the app-start trigger after a No. OnAppStartTrigger is null until Configure has
        /// run, hence the ?. guard.
        /// </summary>
        void HandleOnPopupResponseNo()
        {
            OnAppStartTrigger?.Reset();
        }

        /// <summary>
        /// Call this only after Configure, since OnStatusUpdateCompletedDone is null before then.
        /// Like the app-start pull, it passes TryToDisplayRating.
        /// </summary>
        public void TriggerStatusUpdateCompletedDone()
        {
            _ratingService.NotifyTriggerPulled(OnStatusUpdateCompletedDone, OnPull.TryToDisplayRating);
        }

        public void Dispose()
        {
            _messenger.Unregister<StatusUpdateCompletedDone>(this);
        }
    }
}
