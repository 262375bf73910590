namespace prinevio.Sources.Analytics.StatusChange.Declaration.Detail.Absence.Introduction
{
    using System;
    using StatusChange.Declaration.Detail.Absence.Introduction.Event;
    using Analytics.Event;
    using SeldeTo.Analytics.Providers.FollowAnalytics;
    using Pages.StatusChange.Declaration.Detail.Absence.Introduction;

    /// <summary>
    /// Follow analytics tracking for AbsenceIntroduction
    /// </summary>
    /// <seealso cref="BaseEventAnalyticsConfigurer{IStatusChangeAbsenceIntroductionEvent}" />
    public class FollowStatusChangeAbsenceIntroductionAnalyticsConfigurer : BaseEventAnalyticsConfigurer<IStatusChangeAbsenceIntroductionEvent>
    {
        /// <summary>
        /// This screen name is also passed to the base class. Changing it renames the screen in
        /// Follow reports.
        /// </summary>
        internal const string SCREEN = "Changement Absence 1/4";

        /// <summary>
        /// Initializes a new instance of the <see cref="FollowStatusChangeAbsenceIntroductionAnalyticsConfigurer" /> class.
        /// </summary>
        /// <param name="followAnalytics">The follow analytics.</param>
        public FollowStatusChangeAbsenceIntroductionAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics) : this(followAnalytics, () => new StatusChangeAbsenceIntroductionEvent())
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FollowStatusChangeAbsenceIntroductionAnalyticsConfigurer"/> class.
        /// </summary>
        /// <param name="followAnalytics">The follow analytics.</param>
        /// <param name="eventFactory">The event factory.</param>
        public FollowStatusChangeAbsenceIntroductionAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics, Func<IStatusChangeAbsenceIntroductionEvent> eventFactory) 
            : base(followAnalytics, eventFactory, SCREEN)
        {
        }

        /// <summary>
        /// Registers the tracker.
        /// </summary>
        protected override void RegisterTracker()
        {
            // Launch is registered with the view model because the days left are captured when the
            // page opens, not when it is left.
            FollowAnalytics.RegisterScreen<StatusChangeAbsenceIntroductionViewModel>($"{nameof(StatusChangeAbsenceIntroductionPageTracker)}.pageLaunched", OnPageLaunched);
            // The exit handlers take no view model, since the only attribute is fixed at launch.
            FollowAnalytics.RegisterEvent($"{nameof(StatusChangeAbsenceIntroductionPageTracker)}.goBackClicked", OnBackClicked);
            FollowAnalytics.RegisterEvent($"{nameof(StatusChangeAbsenceIntroductionPageTracker)}.continueClicked", OnContinueClicked);
        }

        /// <summary>
        /// Called when [page launched].
        /// </summary>
        /// <param name="vm">The vm.</param>
        internal void OnPageLaunched(StatusChangeAbsenceIntroductionViewModel vm)
        {
            // The screen is tagged before the event reads the view model, so a failure while
            // reading still leaves the screen counted.
            FollowAnalytics.TagScreen(SCREEN);
            // The days left are fixed from the state at launch. Later changes on the page do not
            // alter them.
            Event.InitializeEvent(vm);
        }

        /// <summary>
        /// Called when [back clicked].
        /// </summary>
        internal void OnBackClicked()
        {
            // Only the action is stored. The days left already came from launch.
            Event.SetExitAction(StatusChangeAbsenceIntroductionExitActionType.Back);
        }

        /// <summary>
        /// Called when [continue clicked].
        /// </summary>
        internal void OnContinueClicked()
        {
            // This produces the "Poursuivre" value through ExitActionMapper.
            Event.SetExitAction(StatusChangeAbsenceIntroductionExitActionType.Continue);
        }
    }
}
