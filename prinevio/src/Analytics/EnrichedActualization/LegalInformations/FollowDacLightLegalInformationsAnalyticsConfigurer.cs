/*
 * Wires the "DacLight" variants of the DAC legal-information tracker keys to a shared
 * ILegalInformationsEvent under a screen name of its own. It uses the same view model and
 * declaration types as the full variant. On launch it tags the screen and calls
 * InitializeDacLightEvent instead of InitializeEvent. The back, next and cancel handlers record
 * only the exit action, and the event comes from the factory passed to the base class.
 */
using prinevio.Sources.Analytics.EnrichedActualization.LegalInformations.Event;
using prinevio.Sources.Analytics.Event;
using prinevio.Sources.Pages.EnrichedActualization.LegalInformations;
using System;
using SeldeTo.Analytics.Providers.FollowAnalytics;
using prinevio.Sources.Model.EnrichedActualization.Declaration;

namespace prinevio.Sources.Analytics.EnrichedActualization.LegalInformations
{
    public class FollowDacLightLegalInformationsAnalyticsConfigurer : BaseEventAnalyticsConfigurer<ILegalInformationsEvent>
    {
        /// <summary>
        /// Differs from the full variant's screen name, so the two flows are reported as separate
        /// screens even though they share one view model type.
        /// </summary>
        internal const string LEGAL_INFORMATIONS_DAC_LIGHT_SCREEN = "DAC A savoir sans démarche";

        public FollowDacLightLegalInformationsAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics) :
            this(followAnalytics, () => new LegalInformationsEvent())
        {
        }

        /// <summary>
        /// The one-argument constructor delegates here with a factory that creates a
        /// LegalInformationsEvent, the same event type the full variant uses.
        /// </summary>
        public FollowDacLightLegalInformationsAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics,
        Func<ILegalInformationsEvent> eventFactory) : base(followAnalytics,
        eventFactory,
        LEGAL_INFORMATIONS_DAC_LIGHT_SCREEN)
        {
        }

        protected override void RegisterTracker()
        {


            // Each key carries a "DacLight" suffix, so these handlers fire only for that flow and
            // not for the keys the full variant listens to.
            FollowAnalytics.RegisterScreen<IDacLegalInformationsViewModel, IEnrichedActualizationDeclaration>("DacLegalInformationsPageTracker.pageLaunchedDacLight",
                OnDacLightPageLaunched);

            FollowAnalytics.RegisterEvent("DacLegalInformationsPageTracker.goBackDacLight",
                OnBackClicked);

            FollowAnalytics.RegisterEvent("DacLegalInformationsPageTracker.goToNextPageDacLight",
                OnGoToNextClicked);

            FollowAnalytics.RegisterEvent("DacLegalInformationsPageTracker.cancelClickedDacLight",
                OnCancelClicked);
        }

        /// <summary>
        /// Tags the screen, then initializes the event through its light-specific entry point.
        /// </summary>
        internal void OnDacLightPageLaunched(IDacLegalInformationsViewModel viewModel, IEnrichedActualizationDeclaration declaration)
        {
            FollowAnalytics.TagScreen(LEGAL_INFORMATIONS_DAC_LIGHT_SCREEN);

            Event.InitializeDacLightEvent(viewModel, declaration);
        }

        internal void OnBackClicked()
        {
            Event.SetExitAction(LegalInformationsExitActionType.Back);
        }

        internal void OnGoToNextClicked()
        {
            Event.SetExitAction(LegalInformationsExitActionType.GoToNext);
        }

        internal void OnCancelClicked()
        {
            Event.SetExitAction(LegalInformationsExitActionType.Cancel);
        }
    }
}
