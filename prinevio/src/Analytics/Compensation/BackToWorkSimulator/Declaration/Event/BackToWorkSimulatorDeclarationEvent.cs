/*
 * Holds the FollowAnalytics exit event for the first step of the back-to-work rights simulation.
 * The base event is named "Simulation droits 1/2" and turns the chosen exit action into text
 * through ExitActionMapper. InitializeEvent must run before AsEvent for the degressive flag to
 * reflect the view model; until then the flag stays false. AsEvent adds that flag as a boolean
 * attribute to whatever the base builds.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using prinevio.Sources.Analytics.Event;
using prinevio.Sources.Pages.Compensation.BackToWorkSimulator.Declaration;
using SeldeTo.Analytics.Providers.FollowAnalytics;

namespace prinevio.Sources.Analytics.Compensation.BackToWorkSimulator.Declaration.Event
{
    [ExcludeFromCodeCoverage]
    public class BackToWorkSimulatorDeclarationEvent : BaseEvent<BackToWorkSimulatorDeclarationExitActionType>, IBackToWorkSimulatorDeclarationEvent
    {
        internal const string EVENT_NAME = "Simulation droits 1/2";
        internal const string IS_DEGRESSIVE_USER_ATTRIBUTE = "DE dégressif";
        internal const string SIMULATE_EXIT_ACTION = "Simuler les droits";

        /// <summary>
        /// Gives each exit action its label: Back becomes "Back" and Simulate becomes "Simuler les
        /// droits". Static, so all instances share it.
        /// </summary>
        internal static readonly IDictionary<BackToWorkSimulatorDeclarationExitActionType, string> ExitActionMapper = new Dictionary<BackToWorkSimulatorDeclarationExitActionType, string>()
        {
            { BackToWorkSimulatorDeclarationExitActionType.Back, "Back" },
            { BackToWorkSimulatorDeclarationExitActionType.Simulate, SIMULATE_EXIT_ACTION },
        };

        private bool _isDegressiveUser;
        
        public BackToWorkSimulatorDeclarationEvent() : base(EVENT_NAME, ValueWrapper.FromMapping(ExitActionMapper))
        {
        }

        public void InitializeEvent(IBackToWorkSimulatorDeclarationViewModel vm)
        {
            // The value is copied at launch, so later changes to the view model's flag are not
            // reflected in the event.
            _isDegressiveUser = vm.CanSelectSimulationMonth;
        }

        public override FollowAnalyticsEvent AsEvent()
        {
            var analyticsEvent = base.AsEvent();
            analyticsEvent.SetBoolean(IS_DEGRESSIVE_USER_ATTRIBUTE, _isDegressiveUser);
            return analyticsEvent;
        }
    }
}
