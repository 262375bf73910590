/*
 * Sets up the rating library's triggers and connects the rating popup's events to trigger pulls
 * and analytics tags. The constructor keeps the popup's store URL in step with the app
 * configuration and subscribes the reset-on-close handler. Configure must then run once to build
 * the triggers and attach the remaining handlers. After that, session restore and a completed
 * actualization pull their triggers, which may allow the rating popup to display.
 */
using System;
using System.ComponentModel;
using SeldeTo.Analytics.Providers.AtInternet;
using SeldeTo.Rating.Services;
using SeldeTo.Rating.Services.Message.Popup;
using SeldeTo.Rating.Triggers;
using prinevio.Sources.Model.Configuration;
using prinevio.Sources.Services.Popups.Rating;

namespace prinevio.Sources.Services.Popups.Rating
{
    public class RatingConfigurationService : IDisposable, IRatingConfigurationService
    {
        private readonly IRatingService _ratingService;
        private readonly IRatingPopupService _ratingMessageService;
        private readonly IAtInternetFacade _analyticsService;
        private readonly IAppConfiguration _appConfiguration;

        private const string OnAppStartTriggerKey = "on_start_trigger_key";
        private const string OnRatingDisplayedTriggerKey = "on_rating_displayed_trigger_key";
        private const string OnRatingDoneTriggerKey = "on_rating_done_trigger_key";
        private const string OnRatingCommentTriggerKey = "on_rating_comment_trigger_key";
        private const string OnRatingNoThanksTriggerKey = "on_rating_no_thanks_trigger_key";
        private const string OnActualizationCompletedDoneKey = "on_actualization_completed_done_trigger_key";

        /// <summary>
        /// These fields are null until Configure runs. HandleOnPopupClosed is subscribed in the
        /// constructor and dereferences two of them. A popup closing before Configure, or any debug
        /// or Trigger call made earlier, throws NullReferenceException.
        /// </summary>
        private ITrigger _onAppStartTrigger;
        private ITrigger _onRatingDisplayedTrigger;
        private ITrigger _onRatingDoneTrigger;
        private ITrigger _onRatingCommentTrigger;
        private ITrigger _onRatingNoThankTrigger;
        private ITrigger _onActualizationCompletedDone;
        private bool _disposed;

        /// <summary>
        /// These static fields use CHAPITRE_NOTATION before its declaration. That is valid only
        /// because it is a const, a compile-time value with no initialization-order dependency.
        /// </summary>
        internal static readonly ActionTag CLIC_BOUTON_NOTER                = Tags.Name(CHAPITRE_NOTATION, "Bouton_noter").Exit();
        internal static readonly ActionTag CLIC_BOUTON_NON_MERCI            = Tags.Name(CHAPITRE_NOTATION, "Bouton_nonmerci").Click();
        internal static readonly ActionTag CLIC_BOUTON_FERMER_POPUP         = Tags.Name(CHAPITRE_NOTATION, "Bouton_fermer").Click();
        internal static readonly ActionTag CLIC_POPUP_NOTATION              = Tags.Name(CHAPITRE_NOTATION).Navigation();
        internal static readonly ActionTag CLIC_BOUTON_DONNER_AVIS          = Tags.Name(CHAPITRE_NOTATION, "Bouton_donner_avis").Navigation();
        
        private const string CHAPITRE_NOTATION = "Popup_notation";
        public RatingConfigurationService(
            IRatingService ratingService,
            IRatingPopupService ratingPopupService,
            IAtInternetFacade analyticsService,
            IAppConfiguration appConfiguration)
        {
            _ratingService = ratingService;
            _ratingMessageService = ratingPopupService;
            _analyticsService = analyticsService;
            _appConfiguration = appConfiguration;

            // These two handlers are the only subscriptions that Dispose removes. The handlers
            // attached in Configure remain.
            _appConfiguration.ConfigurationChanged += HandleOnConfigurationChanged;
            _ratingMessageService.OnPopupClosed += HandleOnPopupClosed;
            
            // Applies the current store URL right away, because HandleOnConfigurationChanged acts
            // only on later changes.
            UpdateApplicationStoreUrlFromConfiguration();
        }

        private void UpdateApplicationStoreUrlFromConfiguration()
        {
            _ratingMessageService.ApplicationStoreUrl = _appConfiguration.StoreRatingUrl;
        }

        public void Configure()
        {
            // This trigger uses threshold 3 with the "when reached" display mode, and
            // TriggerSessionRestoreDone pulls it. HandleOnPopupClosed resets it, so after a close
            // the count starts again from zero.
            _onAppStartTrigger = new TriggerBuilder()
                .Key(OnAppStartTriggerKey)
                .Threshold(3)
                .CanDisplayRatingWhenThresholdReached()
                .Build()
                .RegisterOn(_ratingService);
            
            // Uses threshold 3 with the "until reached" mode. OnMessageShown pulls it each time
            // the popup is shown, counting displays without requesting one.
            _onRatingDisplayedTrigger = new TriggerBuilder()
                .Key(OnRatingDisplayedTriggerKey)
                .Threshold(3)
                .CanDisplayRatingUntilThresholdReached()
                .Build()
                .RegisterOn(_ratingService);
            
            // The yes, comment and no-thanks triggers each use threshold 1 with the "until
            // reached" mode. One pull from their matching popup response is enough to reach it,
            // and HandleOnPopupClosed does not reset them.
            _onRatingDoneTrigger = new TriggerBuilder()
                .Key(OnRatingDoneTriggerKey)
                .Threshold(1)
                .CanDisplayRatingUntilThresholdReached()
                .Build()
                .RegisterOn(_ratingService);
            
            _onRatingCommentTrigger = new TriggerBuilder()
                .Key(OnRatingCommentTriggerKey)
                .Threshold(1)
                .CanDisplayRatingUntilThresholdReached()
                .Build()
                .RegisterOn(_ratingService);
            
            _onRatingNoThankTrigger = new TriggerBuilder()
                .Key(OnRatingNoThanksTriggerKey)
                .Threshold(1)
                .CanDisplayRatingUntilThresholdReached()
                .Build()
                .RegisterOn(_ratingService);

            // Uses threshold 1 with the "when reached" mode. TriggerActualizationCompletedDone
            // pulls it, and like the app-start trigger it is reset on popup close.
            _onActualizationCompletedDone = new TriggerBuilder()
                .Key(OnActualizationCompletedDoneKey)
                .Threshold(1)
                .CanDisplayRatingWhenThresholdReached()
                .Build()
                .RegisterOn(_ratingService);
            
            // Each popup event both advances its trigger and sends an analytics tag; the two
            // groups are separate handlers on the same events. A display is only counted: it is
            // raised before the popup shows, so a pull that displays would show it again.
            _ratingMessageService.OnMessageShown += () => _ratingService.NotifyTriggerPulled(_onRatingDisplayedTrigger, OnPull.DONT_DISPLAY_RATING);
            _ratingMessageService.OnPopupResponseYes += () => _ratingService.NotifyTriggerPulled(_onRatingDoneTrigger);
            _ratingMessageService.OnPopupResponseComment += () => _ratingService.NotifyTriggerPulled(_onRatingCommentTrigger);
            _ratingMessageService.OnPopupResponseNo += () => _ratingService.NotifyTriggerPulled(_onRatingNoThankTrigger);
            
            _ratingMessageService.OnPopupResponseYes += () => _analyticsService.TagAction(CLIC_BOUTON_NOTER);
            _ratingMessageService.OnPopupResponseNo += () => _analyticsService.TagAction(CLIC_BOUTON_NON_MERCI);
            _ratingMessageService.OnPopupClosed += () => _analyticsService.TagAction(CLIC_BOUTON_FERMER_POPUP);
            _ratingMessageService.OnMessageShown += () => _analyticsService.TagAction(CLIC_POPUP_NOTATION);
            _ratingMessageService.OnPopupResponseComment += () => _analyticsService.TagAction(CLIC_BOUTON_DONNER_AVIS);
        }
        /// <summary>
        /// Only a StoreRatingUrl change is acted on, and other property names are ignored. Using
        /// nameof keeps this comparison correct if the property is renamed.
        /// </summary>
        void HandleOnConfigurationChanged(object sender, PropertyChangedEventArgs args)
        {
            if (args.PropertyName == nameof(IAppConfiguration.StoreRatingUrl)) UpdateApplicationStoreUrlFromConfiguration();   
        }
        
        /// <summary>
        /// Resets only the two "when reached" triggers. The display, yes, comment and no-thanks
        /// counters keep their counts across closes.
        /// </summary>
        void HandleOnPopupClosed()
        {
            _onAppStartTrigger.Reset();
            _onActualizationCompletedDone.Reset();
        }
        
        /// <summary>
        /// Writes the states directly without pulling. The app-start trigger goes to 3, equal to
        /// its threshold, and every other trigger goes to 0. It needs Configure to have run first.
        /// </summary>
        public void MakePopupReadyToShowForDebug()
        {
            _onAppStartTrigger.CurrentState = 3;
            _onRatingDisplayedTrigger.CurrentState = 0;
            _onRatingDoneTrigger.CurrentState = 0;
            _onRatingCommentTrigger.CurrentState = 0;
            _onRatingNoThankTrigger.CurrentState = 0;
            _onActualizationCompletedDone.CurrentState = 0;
        }
        
        /// <summary>
        /// Pulls with DISPLAY_RATING, unlike the display counter, so this pull may lead the rating
        /// service to show the popup.
        /// </summary>
        public void TriggerSessionRestoreDone()
        {
            _ratingService.NotifyTriggerPulled(_onAppStartTrigger, OnPull.DISPLAY_RATING);
        }

        public void TriggerActualizationCompletedDone()
        {
            _ratingService.NotifyTriggerPulled(_onActualizationCompletedDone, OnPull.DISPLAY_RATING);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The _disposed flag makes repeated Dispose calls unsubscribe only once. Unsubscribing
        /// happens only when disposing is true, which the public Dispose always passes.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                _disposed = true;
                if (disposing)
                {
                    _appConfiguration.ConfigurationChanged -= HandleOnConfigurationChanged;
                    _ratingMessageService.OnPopupClosed -= HandleOnPopupClosed;
                }
            }
        }
        
    }
}
