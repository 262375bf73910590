namespace prinevio.Sources.Analytics.StatusChange.Declaration.Detail.Absence.Declaration
{
    using System;
    using StatusChange.Declaration.Detail.Absence.Declaration.Event;
    using Analytics.Event;
    using SeldeTo.Analytics.Providers.FollowAnalytics;
    using Pages.StatusChange.Declaration.Detail.Absence.Declaration;

    /// <summary>
    /// Follow analytics tracking for AbsenceDeclaration
    /// </summary>
    /// <seealso cref="BaseEventAnalyticsConfigurer{IStatusChangeAbsenceDeclarationEvent}" />
    public class FollowStatusChangeAbsenceDeclarationAnalyticsConfigurer : BaseEventAnalyticsConfigurer<IStatusChangeAbsenceDeclarationEvent>
    {
        /// <summary>
        /// The screen
        /// </summary>
        internal const string SCREEN = "Changement Absence 2/4";

        /// <summary>
        /// Initializes a new instance of the <see cref="FollowStatusChangeAbsenceDeclarationAnalyticsConfigurer" /> class.
        /// </summary>
        /// <param name="followAnalytics">The follow analytics.</param>
        public FollowStatusChangeAbsenceDeclarationAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics)
            : this(followAnalytics, () => new StatusChangeAbsenceDeclarationEvent())
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FollowStatusChangeAbsenceDeclarationAnalyticsConfigurer"/> class.
        /// </summary>
        /// <param name="followAnalytics">The follow analytics.</param>
        /// <param name="eventFactory">The event factory.</param>
        public FollowStatusChangeAbsenceDeclarationAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics, Func<IStatusChangeAbsenceDeclarationEvent> eventFactory) 
            : base(followAnalytics, eventFactory, SCREEN)
        {
        }

        /// <summary>
        /// Registers the tracker.
        /// </summary>
        protected override void RegisterTracker()
        {
            // All three handlers take the view model, because the event records state at both
            // entry and exit.
            FollowAnalytics.RegisterScreen<StatusChangeAbsenceDeclarationViewModel>($"{nameof(StatusChangeAbsenceDeclarationPageTracker)}.pageLaunched", OnPageLaunched);
            FollowAnalytics.RegisterEvent<StatusChangeAbsenceDeclarationViewModel>($"{nameof(StatusChangeAbsenceDeclarationPageTracker)}.goBackClicked", OnBackClicked);
            FollowAnalytics.RegisterEvent<StatusChangeAbsenceDeclarationViewModel>($"{nameof(StatusChangeAbsenceDeclarationPageTracker)}.continueClicked", OnContinueClicked);
        }

        /// <summary>
        /// Called when [page launched].
        /// </summary>
        /// <param name="vm">The vm.</param>
        internal void OnPageLaunched(StatusChangeAbsenceDeclarationViewModel vm)
        {
            // The screen is tagged before the entry value is captured.
            FollowAnalytics.TagScreen(SCREEN);
            // The entry value must be captured on launch. If it is not, the event sends 0 for
            // "Jours restants entrée".
            Event.InitializeEvent(vm);
        }

        /// <summary>
        /// Called when [back clicked].
        /// </summary>
        /// <param name="vm">The vm.</param>
        internal void OnBackClicked(StatusChangeAbsenceDeclarationViewModel vm)
        {
            // The days left and the job-search answer are refreshed on exit, so the event compares
            // entry with the state as the user leaves.
            Event.SetExitAction(StatusChangeAbsenceDeclarationExitActionType.Back);
            Event.UpdateEvent(vm);
        }

        /// <summary>
        /// Called when [continue clicked].
        /// </summary>
        /// <param name="vm">The vm.</param>
        internal void OnContinueClicked(StatusChangeAbsenceDeclarationViewModel vm)
        {
            // Continue does the same as back. Only the action value differs.
            Event.SetExitAction(StatusChangeAbsenceDeclarationExitActionType.Continue);
            Event.UpdateEvent(vm);
        }
    }
}
