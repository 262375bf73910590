namespace prinevio.Sources.Analytics.StatusChange.Declaration.Detail.ReturnToWork
{
    using System;
    using StatusChange.Declaration.Detail.ReturnToWork.Event;
    using Analytics.Event;
    using SeldeTo.Analytics.Providers.FollowAnalytics;
    using Pages.StatusChange.Declaration.Detail.ReturnToWork;

    /// <summary>
    /// Follow analytics tracking for ReturnToWork
    /// </summary>
    /// <seealso cref="BaseEventAnalyticsConfigurer{IStatusChangeReturnToWorkDeclarationEvent}" />
    public class FollowStatusChangeReturnToWorkDeclarationAnalyticsConfigurer : BaseEventAnalyticsConfigurer<IStatusChangeReturnToWorkDeclarationEvent>
    {
        /// <summary>
        /// The screen
        /// </summary>
        internal const string SCREEN = "Changement Reprise activité 1/3";

        /// <summary>
        /// Initializes a new instance of the <see cref="FollowStatusChangeReturnToWorkDeclarationAnalyticsConfigurer" /> class.
        /// </summary>
        /// <param name="followAnalytics">The follow analytics.</param>
        public FollowStatusChangeReturnToWorkDeclarationAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics)
            : this(followAnalytics, () => new StatusChangeReturnToWorkDeclarationEvent())
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FollowStatusChangeReturnToWorkDeclarationAnalyticsConfigurer"/> class.
        /// </summary>
        /// <param name="followAnalytics">The follow analytics.</param>
        /// <param name="eventFactory">The event factory.</param>
        public FollowStatusChangeReturnToWorkDeclarationAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics, Func<IStatusChangeReturnToWorkDeclarationEvent> eventFactory) 
            : base(followAnalytics, eventFactory, SCREEN)
        {
        }

        /// <summary>
        /// Registers the tracker.
        /// </summary>
        protected override void RegisterTracker()
        {
            // The keys are built from the page tracker's type name, so renaming that class changes
            // every key. The page tracker must raise the same strings or these handlers never run.
            FollowAnalytics.RegisterScreen($"{nameof(StatusChangeReturnToWorkDeclarationPageTracker)}.pageLaunched", OnPageLaunched);
            // Back and continue are registered with the view model type, so the handlers get the
            // page state and can read the user's answers at exit time.
            FollowAnalytics.RegisterEvent<StatusChangeReturnToWorkDeclarationViewModel>($"{nameof(StatusChangeReturnToWorkDeclarationPageTracker)}.goBackClicked", OnBackClicked);
            FollowAnalytics.RegisterEvent<StatusChangeReturnToWorkDeclarationViewModel>($"{nameof(StatusChangeReturnToWorkDeclarationPageTracker)}.continueClicked", OnContinueClicked);
        }

        /// <summary>
        /// Called when [page launched].
        /// </summary>
        internal void OnPageLaunched()
        {
            // Only the screen is tagged on launch. The event's attributes are filled when the user
            // leaves the page, by going back or continuing.
            FollowAnalytics.TagScreen(SCREEN);
        }

        /// <summary>
        /// Called when [back clicked].
        /// </summary>
        /// <param name="vm">The vm.</param>
        internal void OnBackClicked(StatusChangeReturnToWorkDeclarationViewModel vm)
        {
            // The exit action is set before the answers are copied, so both exits record the same
            // attributes and differ only by action.
            Event.SetExitAction(StatusChangeReturnToWorkDeclarationExitActionType.Back);
            // The answers are read as the user leaves, so the event holds the last choices made on
            // the page, not the ones at launch.
            Event.UpdateEvent(vm);
        }

        /// <summary>
        /// Called when [continue clicked].
        /// </summary>
        /// <param name="vm">The vm.</param>
        internal void OnContinueClicked(StatusChangeReturnToWorkDeclarationViewModel vm)
        {
            // Continue mirrors back: only the exit action differs, and the same view model
            // snapshot follows.
            Event.SetExitAction(StatusChangeReturnToWorkDeclarationExitActionType.Continue);
            Event.UpdateEvent(vm);
        }
    }
}
