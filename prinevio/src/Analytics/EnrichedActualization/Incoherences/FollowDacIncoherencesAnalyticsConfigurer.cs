/*
 * Connects the incoherences page's tracker keys to an IIncoherencesEvent that the base class
 * holds. On page launch it tags the screen and initializes the event from the view model and the
 * declaration. Each of the three exit buttons records its exit action and refreshes the
 * incoherence count. The handlers here only fill in the event; none of them sends it.
 */
using System;
using prinevio.Sources.Analytics.Event;
using prinevio.Sources.Analytics.EnrichedActualization.Incoherences.Event;
using prinevio.Sources.Model.EnrichedActualization.Declaration;
using prinevio.Sources.Pages;
using prinevio.Sources.Pages.EnrichedActualization.Incoherences;
using SeldeTo.Analytics.Providers.FollowAnalytics;

namespace prinevio.Sources.Analytics.EnrichedActualization.Incoherences
{
    public class FollowDacIncoherencesAnalyticsConfigurer : BaseEventAnalyticsConfigurer<IIncoherencesEvent>
    {
        #region Constants

        internal const string DAC_INCOHERENCES_SCREEN = "DAC Incohérences";

        #endregion Constants

        #region Constructors

        /// <summary>
        /// The default factory builds an IncoherencesEvent. The screen name goes to the base class
        /// along with the factory.
        /// </summary>
        public FollowDacIncoherencesAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics) : this(followAnalytics, () => new IncoherencesEvent())
        {
        }

        public FollowDacIncoherencesAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics, Func<IIncoherencesEvent> eventFactory)
            : base(followAnalytics, eventFactory, DAC_INCOHERENCES_SCREEN)
        {
        }

        #endregion Constructors

        protected override void RegisterTracker()
        {
            // The launch key is a screen registration with two arguments. The other three keys are
            // events that differ only in the exit action they record.
            FollowAnalytics.RegisterScreen<IDacIncoherencesViewModel, IEnrichedActualizationDeclaration>("DacIncoherencesPageTracker.pageLaunched", OnPageLaunched);
            FollowAnalytics.RegisterEvent<IDacIncoherencesViewModel>("DacIncoherencesPageTracker.goBack", OnBackClicked);
            FollowAnalytics.RegisterEvent<IDacIncoherencesViewModel>("DacIncoherencesPageTracker.confirmClicked", OnConfirmClicked);
            FollowAnalytics.RegisterEvent<IDacIncoherencesViewModel>("DacIncoherencesPageTracker.editClicked", OnEditlClicked);
        }

        internal void OnPageLaunched(IPeViewModelBase viewModel, IEnrichedActualizationDeclaration declaration)
        {
            // The screen is tagged before the event is initialized for this visit.
            FollowAnalytics.TagScreen(DAC_INCOHERENCES_SCREEN);
            Event.InitializeEvent(viewModel, declaration);
        }

        internal void OnBackClicked(IDacIncoherencesViewModel viewModel)
        {
            Event.SetExitAction(IncoherencesExitActionType.Back);
            // Both calls overwrite earlier values, so if several exit keys fire, the last one
            // decides the action and the count.
            Event.UpdateEvent(viewModel);
        }

        internal void OnConfirmClicked(IDacIncoherencesViewModel viewModel)
        {
            Event.SetExitAction(IncoherencesExitActionType.Confirm);
            Event.UpdateEvent(viewModel);
        }

        internal void OnEditlClicked(IDacIncoherencesViewModel viewModel)
        {
            Event.SetExitAction(IncoherencesExitActionType.Edit);
            Event.UpdateEvent(viewModel);
        }
    }
}
