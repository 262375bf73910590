namespace prinevio.Sources.Analytics.StatusChange.Declaration.Detail.RetirementDeparture
{
    using System;
    using StatusChange.Declaration.Detail.RetirementDeparture.Event;
    using Analytics.Event;
    using prinevio.Sources.Pages.StatusChange.Declaration.Detail.RetirementDeparture;
    using SeldeTo.Analytics.Providers.FollowAnalytics;

    /// <summary>
    /// Follow analytics tracking for RetirementDeparture
    /// </summary>
    /// <seealso cref="BaseEventAnalyticsConfigurer{IStatusChangeRetirementDepartureDeclarationEvent}" />
    public class FollowStatusChangeRetirementDepartureDeclarationAnalyticsConfigurer : BaseEventAnalyticsConfigurer<IStatusChangeRetirementDepartureDeclarationEvent>
    {
        /// <summary>
        /// The screen
        /// </summary>
        internal const string SCREEN = "Changement Retraite 1/3";

        /// <summary>
        /// Initializes a new instance of the <see cref="FollowStatusChangeRetirementDepartureDeclarationAnalyticsConfigurer" /> class.
        /// </summary>
        /// <param name="followAnalytics">The follow analytics.</param>
        public FollowStatusChangeRetirementDepartureDeclarationAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics)
            : this(followAnalytics, () => new StatusChangeRetirementDepartureDeclarationEvent())
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FollowStatusChangeRetirementDepartureDeclarationAnalyticsConfigurer"/> class.
        /// </summary>
        /// <param name="followAnalytics">The follow analytics.</param>
        /// <param name="eventFactory">The event factory.</param>
        public FollowStatusChangeRetirementDepartureDeclarationAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics, Func<IStatusChangeRetirementDepartureDeclarationEvent> eventFactory) 
            : base(followAnalytics, eventFactory, SCREEN)
        {
        }

        /// <summary>
        /// Registers the tracker.
        /// </summary>
        protected override void RegisterTracker()
        {
            // These handlers take no view model, because the retirement event records only the
            // exit action.
            FollowAnalytics.RegisterScreen($"{nameof(StatusChangeRetirementDepartureDeclarationPageTracker)}.pageLaunched", OnPageLaunched);
            // The key strings must match those the retirement page tracker raises, or no exit
            // action is recorded.
            FollowAnalytics.RegisterEvent($"{nameof(StatusChangeRetirementDepartureDeclarationPageTracker)}.goBackClicked", OnBackClicked);
            FollowAnalytics.RegisterEvent($"{nameof(StatusChangeRetirementDepartureDeclarationPageTracker)}.continueClicked", OnContinueClicked);
        }

        /// <summary>
        /// Called when [page launched].
        /// </summary>
        internal void OnPageLaunched()
        {
            // Tagging the screen is the only work on launch, since this event has no attributes to
            // initialise.
            FollowAnalytics.TagScreen(SCREEN);
        }

        /// <summary>
        /// Called when [back clicked].
        /// </summary>
        internal void OnBackClicked()
        {
            // Only the action is stored. If the page is left some other way, no exit action is set
            // here.
            Event.SetExitAction(StatusChangeRetirementDepartureDeclarationExitActionType.Back);
        }

        /// <summary>
        /// Called when [continue clicked].
        /// </summary>
        internal void OnContinueClicked()
        {
            // This produces the "Poursuivre" value through ExitActionMapper.
            Event.SetExitAction(StatusChangeRetirementDepartureDeclarationExitActionType.Continue);
        }
    }
}
