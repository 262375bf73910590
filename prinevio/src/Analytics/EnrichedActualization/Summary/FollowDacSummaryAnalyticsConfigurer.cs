/*
 * Fills a SummaryEvent while the DAC summary screen is shown, using tracker callbacks that are
 * registered when Start runs. The base configurer creates a fresh event when that screen is
 * entered, and sends and replaces it when the screen is exited. Between those two points these
 * handlers only set fields: launch initializes the state and DAC type, the button handlers set the
 * exit action, and the save callbacks record the outcome and the error. If several buttons fire
 * before exit, the last exit action set is the one sent.
 */
using System;
using prinevio.Sources.Analytics.Event;
using prinevio.Sources.Analytics.EnrichedActualization.Summary.Event;
using prinevio.Sources.Model.EnrichedActualization.Declaration;
using prinevio.Sources.Pages;
using prinevio.Sources.Pages.EnrichedActualization.Summary;
using SeldeTo.Analytics.Providers.FollowAnalytics;

namespace prinevio.Sources.Analytics.EnrichedActualization.Summary
{
    public class FollowDacSummaryAnalyticsConfigurer : BaseEventAnalyticsConfigurer<ISummaryEvent>
    {
        /// <summary>
        /// Used both as the screen name the base compares with entering and exiting screens and as
        /// the screen tag sent on launch.
        /// </summary>
        internal const string SUMMARY_SCREEN = "DAC Validation Récapitulatif";

        public FollowDacSummaryAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics)
            : this(followAnalytics, () => new SummaryEvent())
        {
        }

        /// <summary>
        /// The base calls this factory on construction, on entering the screen and after each send,
        /// so each visit starts from a new event.
        /// </summary>
        public FollowDacSummaryAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics, Func<ISummaryEvent> eventFactory)
            : base(followAnalytics, eventFactory, SUMMARY_SCREEN)
        {
        }

        protected override void RegisterTracker()
        {
            FollowAnalytics.RegisterScreen<IDacSummaryViewModel, IEnrichedActualizationDeclaration>(
                "DacSummaryPageTracker.pageLaunched", OnPageLaunched);

            FollowAnalytics.RegisterEvent<IDacSummaryViewModel>(
                "DacSummaryPageTracker.goBack", OnBackClicked);

            FollowAnalytics.RegisterEvent<IDacSummaryViewModel>(
                "DacSummaryPageTracker.continueClicked", OnContinueClicked);

            FollowAnalytics.RegisterEvent<IDacSummaryViewModel>(
                "DacSummaryPageTracker.editClicked", OnEditClicked);

            FollowAnalytics.RegisterEvent<IDacSummaryViewModel, bool>(
                "DacSummaryPageTracker.summarySaved", OnSummarySaved);

            FollowAnalytics.RegisterEvent<IDacSummaryViewModel>(
                "DacSummaryPageTracker.saveHadError", OnSummaryHadSaveError);
        }

        internal void OnPageLaunched(IPeViewModelBase viewModel, IEnrichedActualizationDeclaration declaration)
        {
            FollowAnalytics.TagScreen(SUMMARY_SCREEN);
            Event.InitializeEvent(viewModel, declaration);
        }

        internal void OnBackClicked(IDacSummaryViewModel viewModel)
        {
            Event.SetExitAction(SummaryExitActionType.Back);
        }

        internal void OnContinueClicked(IDacSummaryViewModel viewModel)
        {
            Event.SetExitAction(SummaryExitActionType.Continue);
        }

        internal void OnEditClicked(IDacSummaryViewModel viewModel)
        {
            Event.SetExitAction(SummaryExitActionType.Edit);
        }

        internal void OnSummarySaved(IDacSummaryViewModel viewModel, bool success)
        {
            // Set from the save callback's flag. HasBeenOnError below comes from a separate
            // tracker and is not cleared by this handler, only replaced with the next event from
            // the factory.
            Event.IsSuccessful = success;
        }

        internal void OnSummaryHadSaveError(IDacSummaryViewModel viewModel)
        {
            Event.HasBeenOnError = true;
        }
    }
}
