/*
 * Wires FollowAnalytics tracker keys from the DAC legal-information page to handlers that fill one
 * shared ILegalInformationsEvent. When the page launches, the handler tags the screen and
 * initializes the event from the view model and the declaration. The back, next and cancel
 * handlers each record only which exit action was taken. The event instance comes from the factory
 * given to the base class, and the one-argument constructor supplies a LegalInformationsEvent.
 */
using prinevio.Sources.Analytics.EnrichedActualization.LegalInformations.Event;
using prinevio.Sources.Analytics.Event;
using prinevio.Sources.Pages.EnrichedActualization.LegalInformations;
using System;
using SeldeTo.Analytics.Providers.FollowAnalytics;
using prinevio.Sources.Model.EnrichedActualization.Declaration;

namespace prinevio.Sources.Analytics.EnrichedActualization.LegalInformations
{
    public class FollowDacLegalInformationsAnalyticsConfigurer : BaseEventAnalyticsConfigurer<ILegalInformationsEvent>
    {
        /// <summary>
        /// This name goes to the base constructor and is also tagged each time the page launches,
        /// so both uses stay in step.
        /// </summary>
        internal const string LEGAL_INFORMATIONS_DAC_SCREEN = "DAC A savoir";

        public FollowDacLegalInformationsAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics) :
            this(followAnalytics, () => new LegalInformationsEvent())
        {
        }

        /// <summary>
        /// Takes any event factory; the one-argument constructor delegates here with a factory that
        /// creates a LegalInformationsEvent.
        /// </summary>
        public FollowDacLegalInformationsAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics,
        Func<ILegalInformationsEvent> eventFactory) : base(followAnalytics,
        eventFactory,
        LEGAL_INFORMATIONS_DAC_SCREEN)
        {
        }

        protected override void RegisterTracker()
        {


            FollowAnalytics.RegisterScreen<IDacLegalInformationsViewModel, IEnrichedActualizationDeclaration>("DacLegalInformationsPageTracker.pageLaunched",
                OnPageLaunched);

            FollowAnalytics.RegisterEvent("DacLegalInformationsPageTracker.goBack",
                OnBackClicked);

            FollowAnalytics.RegisterEvent("DacLegalInformationsPageTracker.goToNextPage",
                OnGoToNextClicked);

            FollowAnalytics.RegisterEvent("DacLegalInformationsPageTracker.cancelClicked",
                OnCancelClicked);
        }

        /// <summary>
        /// Tags the screen before initializing the event, so the screen view is sent even though
        /// the event is only filled here.
        /// </summary>
        internal void OnPageLaunched(IDacLegalInformationsViewModel viewModel, IEnrichedActualizationDeclaration declaration)
        {
            FollowAnalytics.TagScreen(LEGAL_INFORMATIONS_DAC_SCREEN);

            Event.InitializeEvent(viewModel, declaration);
        }

        /// <summary>
        /// Each exit handler only overwrites the exit action, so if several fire, the one called
        /// last is kept.
        /// </summary>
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
