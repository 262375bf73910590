/*
 * Connects the activities page's tracker keys to handlers that fill in the single
 * IMyActivitiesEvent held by the base configurer, which builds it from the factory and registers
 * it under the "DAC Activités" screen. Page launch tags the screen and takes the declaration
 * snapshot. Back, continue and the two close-popup choices each set the exit action and then
 * refresh the answer and counts from the view model. The save result, the save error, the period
 * page launch and the help tap only set flags on the same event. This works only if
 * InitializeEvent has run on page launch before the exit handlers update the event.
 */
using System;
using SeldeTo.Analytics.Providers.FollowAnalytics;
using prinevio.Sources.Analytics.EnrichedActualization.MyActivities.Event;
using prinevio.Sources.Analytics.Event;
using prinevio.Sources.Model.EnrichedActualization;
using prinevio.Sources.Pages;
using prinevio.Sources.Pages.EnrichedActualization.MyActivities;

namespace prinevio.Sources.Analytics.EnrichedActualization.MyActivities
{
    public class FollowDacMyActivitiesAnalyticsConfigurer : BaseEventAnalyticsConfigurer<IMyActivitiesEvent>
    {
        internal const string MY_ACTIVITIES_SCREEN = "DAC Activités";

        private readonly IEnrichedActualizationModel _enrichedActualizationModel;

        /// <summary>
        /// Uses a new MyActivitiesEvent as the event factory, while the second constructor accepts
        /// a different one.
        /// </summary>
        public FollowDacMyActivitiesAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics,
                                                        IEnrichedActualizationModel enrichedActualizationModel)
            : this(followAnalytics, enrichedActualizationModel, () => new MyActivitiesEvent())
        {
        }

        public FollowDacMyActivitiesAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics,
                                                        IEnrichedActualizationModel enrichedActualizationModel,
                                                        Func<IMyActivitiesEvent> eventFactory) : base(followAnalytics,
                                                                                                      eventFactory,
                                                                                                      MY_ACTIVITIES_SCREEN)
        {
            _enrichedActualizationModel = enrichedActualizationModel;
        }

        protected override void RegisterTracker()
        {
            FollowAnalytics.RegisterScreen<IDacMyActivitiesViewModel>("DacMyActivitiesPageTracker.pageLaunched", OnPageLaunched );
            FollowAnalytics.RegisterEvent<IDacMyActivitiesViewModel>("DacMyActivitiesPageTracker.goBack", OnBackClicked);
            FollowAnalytics.RegisterEvent<IDacMyActivitiesViewModel>("DacMyActivitiesPageTracker.continueClicked", OnContinueClicked);
            FollowAnalytics.RegisterEvent<IDacMyActivitiesViewModel>("DacMyActivitiesPageTracker.closePopupSaveAndQuitClicked", OnClosePopupSaveAndQuitClicked);
            FollowAnalytics.RegisterEvent<IDacMyActivitiesViewModel>("DacMyActivitiesPageTracker.closePopupQuitWithoutSavingClicked", OnClosePopupQuitWithoutSavingClicked);
            // This is the only registration that carries a payload, the save success flag, in
            // addition to the view model.
            FollowAnalytics.RegisterEvent<IDacMyActivitiesViewModel, bool>("DacMyActivitiesPageTracker.activitiesSaved", OnActivitiesSaved);
            FollowAnalytics.RegisterEvent<IDacMyActivitiesViewModel>("DacMyActivitiesPageTracker.saveActivitiesHadError", OnSaveActivitiesHadError);

            FollowAnalytics.RegisterEvent("DacMyActivitiesPageTracker.openHelpError", OnHelpClicked);

            // This key comes from the period page tracker, not the activities page tracker. It
            // feeds the "A consulté Activités" attribute, which is reported only when the user
            // answered that they worked.
            FollowAnalytics.RegisterScreen("DacMyActivitiesPeriodPageTracker.pageLaunched", OnPeriodPageLaunched);
        }

        internal void OnPageLaunched(IPeViewModelBase viewModel)
        {
            FollowAnalytics.TagScreen(MY_ACTIVITIES_SCREEN);
            // The event ignores this call after the first launch, so the screen is tagged on every
            // launch but the snapshot is taken only once.
            Event.InitializeEvent(viewModel, _enrichedActualizationModel);
        }

        internal void OnBackClicked(IDacMyActivitiesViewModel viewModel)
        {
            Event.SetExitAction(MyActivitiesExitActionType.Back);
            // The exit action is set before the update so that the event holds both the reason for
            // leaving and the latest answer and counts.
            Event.UpdateEvent(viewModel, _enrichedActualizationModel);
        }

        internal void OnContinueClicked(IDacMyActivitiesViewModel viewModel)
        {
            Event.SetExitAction(MyActivitiesExitActionType.Continue);
            Event.UpdateEvent(viewModel, _enrichedActualizationModel);
        }

        internal void OnClosePopupSaveAndQuitClicked(IDacMyActivitiesViewModel viewModel)
        {
            Event.SetExitAction(MyActivitiesExitActionType.SaveAndQuit);
            Event.UpdateEvent(viewModel, _enrichedActualizationModel);
        }

        internal void OnClosePopupQuitWithoutSavingClicked(IDacMyActivitiesViewModel viewModel)
        {
            Event.SetExitAction(MyActivitiesExitActionType.QuitWithoutSaving);
            Event.UpdateEvent(viewModel, _enrichedActualizationModel);
        }

        internal void OnActivitiesSaved(IDacMyActivitiesViewModel viewModel, bool success)
        {
            // IsSuccessful stays null, and is reported as "N/A", until this fires. A later call
            // overwrites the earlier value.
            Event.IsSuccessful = success;
        }

        internal void OnSaveActivitiesHadError(IDacMyActivitiesViewModel viewModel)
        {
            // This flag is only ever set to true here, so a failed save followed by a successful
            // one still reports that an error occurred.
            Event.HasBeenOnError = true;
        }

        internal void OnPeriodPageLaunched()
        {
            Event.MarkActivitiesConsulted();
        }

        internal void OnHelpClicked()
        {
            Event.MarkHelpConsulted();
        }
    }
}
