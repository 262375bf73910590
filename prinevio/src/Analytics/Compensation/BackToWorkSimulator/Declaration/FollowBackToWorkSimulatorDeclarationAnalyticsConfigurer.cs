/*
 * Feeds tracker notifications from the simulation declaration page into a FollowAnalytics exit
 * event. The base class receives the facade, an event factory and the screen name. RegisterTracker
 * binds the page-launch key to OnPageLaunched, and the back and simulate keys to handlers that set
 * the exit action. Page launch tags the screen and copies the view model's degressive flag into
 * the event, so launch must come before the exit is reported.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using prinevio.Sources.Analytics.Compensation.BackToWorkSimulator.Declaration.Event;
using prinevio.Sources.Analytics.Event;
using prinevio.Sources.Pages.Compensation.BackToWorkSimulator.Declaration;
using SeldeTo.Analytics.Providers.FollowAnalytics;

namespace prinevio.Sources.Analytics.Compensation.BackToWorkSimulator.Declaration
{
    [ExcludeFromCodeCoverage]
    public class FollowBackToWorkSimulatorDeclarationAnalyticsConfigurer : BaseEventAnalyticsConfigurer<IBackToWorkSimulatorDeclarationEvent>
    {
        /// <summary>
        /// Same text as the event name in BackToWorkSimulatorDeclarationEvent.
        /// </summary>
        internal const string SCREEN = "Simulation droits 1/2";

        /// <summary>
        /// This overload supplies the concrete BackToWorkSimulatorDeclarationEvent. The second
        /// overload lets any other IBackToWorkSimulatorDeclarationEvent factory be passed in.
        /// </summary>
        public FollowBackToWorkSimulatorDeclarationAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics) : this(followAnalytics, () => new BackToWorkSimulatorDeclarationEvent())
        {
        }

        public FollowBackToWorkSimulatorDeclarationAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics, Func<IBackToWorkSimulatorDeclarationEvent> eventFactory) : base(followAnalytics, eventFactory, SCREEN)
        {
        }

        protected override void RegisterTracker()
        {
            FollowAnalytics.RegisterScreen<IBackToWorkSimulatorDeclarationViewModel>(BackToWorkSimulatorDeclarationPageTracker.PageLaunchedKey, OnPageLaunched);
            // Back and simulate both overwrite the exit action, so the last click before leaving
            // is the one reported.
            FollowAnalytics.RegisterEvent(BackToWorkSimulatorDeclarationPageTracker.GoBackClickedKey, OnBackClicked);
            FollowAnalytics.RegisterEvent(BackToWorkSimulatorDeclarationPageTracker.SimulateButtonClickedKey, OnSimulateClicked);
        }

        internal void OnPageLaunched(IBackToWorkSimulatorDeclarationViewModel vm)
        {
            FollowAnalytics.TagScreen(SCREEN);
            Event.InitializeEvent(vm);
        }

        internal void OnBackClicked()
        {
            Event.SetExitAction(BackToWorkSimulatorDeclarationExitActionType.Back);
        }

        internal void OnSimulateClicked()
        {
            Event.SetExitAction(BackToWorkSimulatorDeclarationExitActionType.Simulate);
        }
    }
}
