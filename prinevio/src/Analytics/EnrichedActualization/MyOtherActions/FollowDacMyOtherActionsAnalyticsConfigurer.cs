/*
 * Keeps one analytics event for the DAC other-actions page up to date from FollowAnalytics
 * callbacks. The base class receives the facade, an event factory and the screen name, and
 * RegisterTracker binds seven tracker keys to the handlers here. A page launch tags the screen and
 * initializes the event from the view model and the model's current declaration. Later callbacks
 * only adjust that same event with an exit action, the answer detail, the save result or an error
 * flag.
 */
using System;
using SeldeTo.Analytics.Providers.FollowAnalytics;
using prinevio.Sources.Analytics.Event;
using prinevio.Sources.Analytics.EnrichedActualization.MyOtherActions.Event;
using prinevio.Sources.Model.EnrichedActualization;
using prinevio.Sources.Pages.EnrichedActualization.MyOtherActions;

namespace prinevio.Sources.Analytics.EnrichedActualization.MyOtherActions
{
    public class FollowDacMyOtherActionsAnalyticsConfigurer : BaseEventAnalyticsConfigurer<IDacMyOtherActionsEvent>
    {
        internal const string SCREEN = "DAC Autres démarches";
        private readonly IEnrichedActualizationModel _enrichedActualizationModel;

        /// <summary>
        /// The lambda builds a new DacMyOtherActionsEvent on each call; the other constructor lets
        /// a caller pass its own factory instead.
        /// </summary>
        public FollowDacMyOtherActionsAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics,
            IEnrichedActualizationModel enrichedActualizationModel)
            : this(followAnalytics, enrichedActualizationModel, () => new DacMyOtherActionsEvent())
        {
        }

        public FollowDacMyOtherActionsAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics,
            IEnrichedActualizationModel enrichedActualizationModel, Func<IDacMyOtherActionsEvent> eventFactory)
            : base(followAnalytics, eventFactory, SCREEN)
        {
            _enrichedActualizationModel = enrichedActualizationModel;
        }

        /// <summary>
        /// Each key is the tracker type's name plus a suffix, e.g.
        /// DacMyOtherActionsPageTracker.goBack, so renaming that type changes the keys the tracker
        /// must raise. otherActionsSaved is the only key whose callback carries an extra bool.
        /// </summary>
        protected override void RegisterTracker()
        {
            FollowAnalytics.RegisterScreen<IDacMyOtherActionsViewModel>($"{nameof(DacMyOtherActionsPageTracker)}.pageLaunched", OnPageLaunched);
            FollowAnalytics.RegisterEvent<IDacMyOtherActionsViewModel>($"{nameof(DacMyOtherActionsPageTracker)}.goBack", OnBackClicked);
            FollowAnalytics.RegisterEvent<IDacMyOtherActionsViewModel>($"{nameof(DacMyOtherActionsPageTracker)}.continueClicked", OnContinueClicked);
            FollowAnalytics.RegisterEvent<IDacMyOtherActionsViewModel, bool>($"{nameof(DacMyOtherActionsPageTracker)}.otherActionsSaved", OnOtherActionsSaved);
            FollowAnalytics.RegisterEvent<IDacMyOtherActionsViewModel>($"{nameof(DacMyOtherActionsPageTracker)}.otherActionsHadError", OnSaveOtherActionsHadError);
            FollowAnalytics.RegisterEvent<IDacMyOtherActionsViewModel>($"{nameof(DacMyOtherActionsPageTracker)}.answerSelected", OnSelectAnswer);
            FollowAnalytics.RegisterEvent<IDacMyOtherActionsViewModel>($"{nameof(DacMyOtherActionsPageTracker)}.confidenceLevelSelected", OnSelectConfidenceLevel);
        }

        internal void OnPageLaunched(IDacMyOtherActionsViewModel vm)
        {
            FollowAnalytics.TagScreen(SCREEN);
            // CurrentDeclaration is read when this callback runs, so the event captures the
            // declaration that is current as the page opens.
            Event.InitializeEvent(vm, _enrichedActualizationModel.CurrentDeclaration);
        }

        internal void OnBackClicked(IDacMyOtherActionsViewModel vm)
        {
            // The exit action is set before the answer detail is passed on, so the event records
            // both how the user left and the answer they had.
            Event.SetExitAction(DacMyOtherActionsExitActionType.Back);
            Event.UpdateEvent(vm.Question.AnswerDetail);
        }

        internal void OnContinueClicked(IDacMyOtherActionsViewModel vm)
        {
            Event.SetExitAction(DacMyOtherActionsExitActionType.Continue);
            Event.UpdateEvent(vm.Question.AnswerDetail);
        }

        internal void OnOtherActionsSaved(IDacMyOtherActionsViewModel vm, bool success)
        {
            // This stores the reported outcome as given; a false value does not touch
            // HasBeenOnError, which only the error callback sets.
            Event.IsSuccessful = success;
        }

        internal void OnSaveOtherActionsHadError(IDacMyOtherActionsViewModel vm)
        {
            Event.HasBeenOnError = true;
        }

        internal void OnSelectAnswer(IDacMyOtherActionsViewModel vm)
        {
            Event.UpdateEvent(vm.Question.AnswerDetail);
        }

        internal void OnSelectConfidenceLevel(IDacMyOtherActionsViewModel vm)
        {
            Event.UpdateEvent(vm.Question.AnswerDetail);
        }
    }
}
