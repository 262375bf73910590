namespace prinevio.Sources.Analytics.StatusChange.Declaration.Detail.Absence.Introduction.Event
{
    using System.Collections.Generic;
    using SeldeTo.Analytics.Providers.FollowAnalytics;
    using Extensions;
    using Analytics.Event;
    using Pages.StatusChange.Declaration.Detail.Absence.Introduction;

    /// <see cref="IStatusChangeAbsenceIntroductionEvent" />
    public class StatusChangeAbsenceIntroductionEvent : BaseEvent<StatusChangeAbsenceIntroductionExitActionType>, IStatusChangeAbsenceIntroductionEvent
    {
        /// <summary>
        /// Name of event.
        /// </summary>
        internal const string EVENT_NAME = "Changement absence 1/4";

        /// <summary>
        /// Attribute name for <see cref="_daysLeft"/>
        /// </summary>
        internal const string DAYS_LEFT_ATTRIBUTE = "Jours restants";

        /// <summary>
        /// Days left for job seeker on the page.
        /// </summary>
        private double _daysLeft;

        /// <see cref="StatusChangeAbsenceIntroductionExitActionType"/>
        internal static readonly IDictionary<StatusChangeAbsenceIntroductionExitActionType, string> ExitActionMapper
            = new Dictionary<StatusChangeAbsenceIntroductionExitActionType, string>
            {
                { StatusChangeAbsenceIntroductionExitActionType.Back, "Back" },
                { StatusChangeAbsenceIntroductionExitActionType.Continue, "Poursuivre" }
            };

        /// <summary>
        /// Initializes a new instance of the <see cref="StatusChangeAbsenceIntroductionEvent"/> class.
        /// </summary>
        public StatusChangeAbsenceIntroductionEvent()
            : base(EVENT_NAME, ValueWrapper.FromMapping(ExitActionMapper))
        {
        }

        /// <summary>
        /// Initializes the event.
        /// </summary>
        /// <param name="vm">The vm.</param>
        public void InitializeEvent(StatusChangeAbsenceIntroductionViewModel vm)
        {
            // The result is 35 minus the days already taken, for example 35 - 10 = 25. It goes
            // negative when more than 35 days have been taken, and nothing here clamps it.
            _daysLeft = 35 - vm.StatusChange.NbDayAbsenceAlreadyTaken;
        }

        /// <summary>
        /// Convert event into a <see cref="FollowAnalyticsEvent"/>
        /// </summary>
        /// <returns><see cref="FollowAnalyticsEvent"/></returns>
        public override FollowAnalyticsEvent AsEvent()
        {
            FollowAnalyticsEvent @event = base.AsEvent();
            // The value is sent as a double, even though it is the result of whole-day arithmetic.
            @event.SetDouble(DAYS_LEFT_ATTRIBUTE, _daysLeft);
            return @event;
        }
    }
}
