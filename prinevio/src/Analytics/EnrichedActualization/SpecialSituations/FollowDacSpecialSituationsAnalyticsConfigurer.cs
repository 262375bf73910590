/*
 * Sends FollowAnalytics data for the special situations page of the declaration flow.
 * RegisterTracker ties each page tracker key to a handler. The page-launch handler tags the screen
 * and initializes the shared event from the view model and the enriched actualization model. Each
 * exit handler records which way the user left and then refreshes the event from the same two
 * inputs. The save handlers only set the outcome flags on that event.
 */
using System;
using SeldeTo.Analytics.Providers.FollowAnalytics;
using prinevio.Sources.Analytics.EnrichedActualization.SpecialSituations.Event;
using prinevio.Sources.Analytics.Event;
using prinevio.Sources.Model.EnrichedActualization;
using prinevio.Sources.Pages.EnrichedActualization.SpecialSituations;

namespace prinevio.Sources.Analytics.EnrichedActualization.SpecialSituations
{
    public class FollowDacSpecialSituationsAnalyticsConfigurer : BaseEventAnalyticsConfigurer<ISpecialSituationsEvent>
    {
        /// <summary>
        /// Used twice: passed to the base constructor, and tagged as the screen name each time the
        /// page is launched.
        /// </summary>
        internal const string SPECIAL_SITUATIONS_SCREEN = "DAC Situations particulières";

        private readonly IEnrichedActualizationModel _enrichedActualizationModel;

        /// <summary>
        /// Default constructor; each event it builds is a new SpecialSituationsEvent.
        /// </summary>
        public FollowDacSpecialSituationsAnalyticsConfigurer(
            IFollowAnalyticsFacade followAnalytics,
            IEnrichedActualizationModel enrichedActualizationModel
        ) : this(followAnalytics, enrichedActualizationModel, () => new SpecialSituationsEvent())
        {
        }

        /// <summary>
        /// Takes the event factory as a parameter so another ISpecialSituationsEvent implementation
        /// can be used. The model is kept so the handlers can pass it to the event on every call.
        /// </summary>
        public FollowDacSpecialSituationsAnalyticsConfigurer(
            IFollowAnalyticsFacade followAnalytics,
            IEnrichedActualizationModel enrichedActualizationModel,
            Func<ISpecialSituationsEvent> eventFactory
        ) : base(followAnalytics, eventFactory, SPECIAL_SITUATIONS_SCREEN)
        {
            _enrichedActualizationModel = enrichedActualizationModel;
        }

        /// <summary>
        /// Keys are matched by string, so a renamed tracker key stops its handler from firing with
        /// no error. Only the save key carries an extra bool argument.
        /// </summary>
        protected override void RegisterTracker()
        {
            FollowAnalytics.RegisterScreen<IDacSpecialSituationsViewModel>(
                "DacSpecialSituationsPageTracker.pageLaunched",
                OnPageLaunched);

            FollowAnalytics.RegisterEvent<IDacSpecialSituationsViewModel>(
                "DacSpecialSituationsPageTracker.goBack",
                OnBackClicked);

            FollowAnalytics.RegisterEvent<IDacSpecialSituationsViewModel>(
                "DacSpecialSituationsPageTracker.continueClicked",
                OnContinueClicked);

            FollowAnalytics.RegisterEvent<IDacSpecialSituationsViewModel>(
                "DacSpecialSituationsPageTracker.closePopupSaveAndQuitClicked",
                OnClosePopupSaveAndQuitClicked);

            FollowAnalytics.RegisterEvent<IDacSpecialSituationsViewModel>(
                "DacSpecialSituationsPageTracker.closePopupQuitWithoutSavingClicked",
                OnClosePopupQuitWithoutSavingClicked);

            FollowAnalytics.RegisterEvent<IDacSpecialSituationsViewModel, bool>(
                "DacSpecialSituationsPageTracker.specialSituationsSaved",
                OnSpecialSituationsSaved);

            FollowAnalytics.RegisterEvent<IDacSpecialSituationsViewModel>(
                "DacSpecialSituationsPageTracker.specialSituationsHadError",
                OnSaveSpecialSituationsHadError);
        }

        /// <summary>
        /// Tags the screen before initializing the event. Unlike the steps page, this page passes
        /// the whole model, not just its current declaration.
        /// </summary>
        internal void OnPageLaunched(IDacSpecialSituationsViewModel viewModel)
        {
            FollowAnalytics.TagScreen(SPECIAL_SITUATIONS_SCREEN);

            Event.InitializeEvent(viewModel, _enrichedActualizationModel);
        }

        /// <summary>
        /// Sets the exit action before UpdateEvent so that the refresh runs with the chosen action
        /// already recorded.
        /// </summary>
        internal void OnBackClicked(IDacSpecialSituationsViewModel viewModel)
        {
            Event.SetExitAction(SpecialSituationsExitActionType.Back);
            Event.UpdateEvent(viewModel, _enrichedActualizationModel);
        }

        internal void OnContinueClicked(IDacSpecialSituationsViewModel viewModel)
        {
            Event.SetExitAction(SpecialSituationsExitActionType.Continue);
            Event.UpdateEvent(viewModel, _enrichedActualizationModel);
        }

        /// <summary>
        /// Handles the save-and-quit choice in the close popup and records SaveAndQuit.
        /// </summary>
        internal void OnClosePopupSaveAndQuitClicked(IDacSpecialSituationsViewModel viewModel)
        {
            Event.SetExitAction(SpecialSituationsExitActionType.SaveAndQuit);
            Event.UpdateEvent(viewModel, _enrichedActualizationModel);
        }

        /// <summary>
        /// Handles the quit-without-saving choice in the close popup and records QuitWithoutSaving.
        /// </summary>
        internal void OnClosePopupQuitWithoutSavingClicked(IDacSpecialSituationsViewModel viewModel)
        {
            Event.SetExitAction(SpecialSituationsExitActionType.QuitWithoutSaving);
            Event.UpdateEvent(viewModel, _enrichedActualizationModel);
        }

        /// <summary>
        /// Overwrites IsSuccessful on every call, so the last reported save result wins. For
        /// example, a false followed by a true ends as true.
        /// </summary>
        internal void OnSpecialSituationsSaved(IDacSpecialSituationsViewModel viewModel, bool success)
        {
            Event.IsSuccessful = success;
        }

        /// <summary>
        /// Sets HasBeenOnError to true and never clears it in this class, so one error stays
        /// recorded even if a later save succeeds.
        /// </summary>
        internal void OnSaveSpecialSituationsHadError(IDacSpecialSituationsViewModel viewModel)
        {
            Event.HasBeenOnError = true;
        }
    }
}
