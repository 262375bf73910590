/*
 * Sends FollowAnalytics data for the declaration steps summary page. RegisterTracker ties nine
 * tracker keys to handlers on this class. Page launch tags the screen and initializes the shared
 * event with the model's current declaration. Each of the eight navigation handlers stores its
 * exit action and then rebuilds the validated-steps list from CurrentDeclaration. That list
 * therefore shows the declaration as it stood when the user left the page, not when the page
 * opened.
 */
using System;
using SeldeTo.Analytics.Providers.FollowAnalytics;
using prinevio.Sources.Analytics.EnrichedActualization.Steps.Event;
using prinevio.Sources.Analytics.Event;
using prinevio.Sources.Model.EnrichedActualization;
using prinevio.Sources.Pages.EnrichedActualization.Steps;

namespace prinevio.Sources.Analytics.EnrichedActualization.Steps
{
    public class FollowDacStepsAnalyticsConfigurer : BaseEventAnalyticsConfigurer<IStepsEvent>
    {
        /// <summary>
        /// Passed to the base constructor and tagged again every time the page is launched.
        /// </summary>
        internal const string STEPS_SCREEN = "DAC Sommaire";

        private readonly IEnrichedActualizationModel _enrichedActualizationModel;

        /// <summary>
        /// Default constructor; each event it builds is a new StepsEvent.
        /// </summary>
        public FollowDacStepsAnalyticsConfigurer(
            IFollowAnalyticsFacade followAnalytics,
            IEnrichedActualizationModel enrichedActualizationModel
        ) : this(followAnalytics, enrichedActualizationModel, () => new StepsEvent())
        {
        }

        /// <summary>
        /// Accepts any IStepsEvent factory. The model is kept because every handler reads
        /// CurrentDeclaration from it when called.
        /// </summary>
        public FollowDacStepsAnalyticsConfigurer(
            IFollowAnalyticsFacade followAnalytics,
            IEnrichedActualizationModel enrichedActualizationModel,
            Func<IStepsEvent> eventFactory
        ) : base(followAnalytics, eventFactory, STEPS_SCREEN)
        {
            _enrichedActualizationModel = enrichedActualizationModel;
        }

        /// <summary>
        /// The keys here match the ones XitiDacStepsConfigurer registers, so one tracker call can
        /// feed both analytics providers.
        /// </summary>
        protected override void RegisterTracker()
        {
            FollowAnalytics.RegisterScreen<IDacStepsViewModel>("DacStepsPageTracker.pageLaunched", OnPageLaunched);

            FollowAnalytics.RegisterEvent<IDacStepsViewModel>("DacStepsPageTracker.goBack", OnBackClicked);

            FollowAnalytics.RegisterEvent<IDacStepsViewModel>(
                "DacStepsPageTracker.startMyActivitiesClicked",
                OnStartMyActivitiesClicked);

            FollowAnalytics.RegisterEvent<IDacStepsViewModel>(
                "DacStepsPageTracker.editMyActivitiesClicked",
                OnEditMyActivitiesClicked);

            FollowAnalytics.RegisterEvent<IDacStepsViewModel>(
                "DacStepsPageTracker.startMyJobSearchClicked",
                OnStartMyJobSearchClicked);

            FollowAnalytics.RegisterEvent<IDacStepsViewModel>(
                "DacStepsPageTracker.editMyJobSearchClicked",
                OnEditMyJobSearchClicked);

            FollowAnalytics.RegisterEvent<IDacStepsViewModel>(
                "DacStepsPageTracker.startSpecialSituationsClicked",
                OnStartSpecialSituationsClicked);

            FollowAnalytics.RegisterEvent<IDacStepsViewModel>(
                "DacStepsPageTracker.editSpecialSituationsClicked",
                OnEditSpecialSituationsClicked);

            FollowAnalytics.RegisterEvent<IDacStepsViewModel>(
                "DacStepsPageTracker.startMaintainRegistrationClicked",
                OnStartMaintainRegistrationClicked);
        }

        /// <summary>
        /// Reads CurrentDeclaration when called rather than caching it, so a declaration swapped on
        /// the model later is still seen by the exit handlers.
        /// </summary>
        internal void OnPageLaunched(IDacStepsViewModel viewModel)
        {
            FollowAnalytics.TagScreen(STEPS_SCREEN);

            Event.InitializeEvent(viewModel, _enrichedActualizationModel.CurrentDeclaration);
        }

        /// <summary>
        /// Each exit handler follows the same two steps: record the action, then recompute the
        /// validated steps from the latest declaration.
        /// </summary>
        internal void OnBackClicked(IDacStepsViewModel viewModel)
        {
            Event.SetExitAction(StepsExitActionType.Back);
            Event.UpdateValidatedSteps(_enrichedActualizationModel.CurrentDeclaration);
        }

        /// <summary>
        /// Handles the start button for a step that has not been filled in yet.
        /// </summary>
        internal void OnStartMyActivitiesClicked(IDacStepsViewModel viewModel)
        {
            Event.SetExitAction(StepsExitActionType.StartMyActivities);
            Event.UpdateValidatedSteps(_enrichedActualizationModel.CurrentDeclaration);
        }

        /// <summary>
        /// Handles the edit button for a step that already has data.
        /// </summary>
        internal void OnEditMyActivitiesClicked(IDacStepsViewModel viewModel)
        {
            Event.SetExitAction(StepsExitActionType.EditMyActivities);
            Event.UpdateValidatedSteps(_enrichedActualizationModel.CurrentDeclaration);
        }

        internal void OnStartMyJobSearchClicked(IDacStepsViewModel viewModel)
        {
            Event.SetExitAction(StepsExitActionType.StartMyJobSearch);
            Event.UpdateValidatedSteps(_enrichedActualizationModel.CurrentDeclaration);
        }

        internal void OnEditMyJobSearchClicked(IDacStepsViewModel viewModel)
        {
            Event.SetExitAction(StepsExitActionType.EditMyJobSearch);
            Event.UpdateValidatedSteps(_enrichedActualizationModel.CurrentDeclaration);
        }

        internal void OnStartSpecialSituationsClicked(IDacStepsViewModel viewModel)
        {
            Event.SetExitAction(StepsExitActionType.StartSpecialSituations);
            Event.UpdateValidatedSteps(_enrichedActualizationModel.CurrentDeclaration);
        }

        internal void OnEditSpecialSituationsClicked(IDacStepsViewModel viewModel)
        {
            Event.SetExitAction(StepsExitActionType.EditSpecialSituations);
            Event.UpdateValidatedSteps(_enrichedActualizationModel.CurrentDeclaration);
        }

        /// <summary>
        /// The maintain-registration button is reported with the label "Continuer Valider
        /// Déclaration" through the event's exit mapping.
        /// </summary>
        internal void OnStartMaintainRegistrationClicked(IDacStepsViewModel viewModel)
        {
            Event.SetExitAction(StepsExitActionType.StartMaintainRegistration);
            Event.UpdateValidatedSteps(_enrichedActualizationModel.CurrentDeclaration);
        }
    }
}
