namespace prinevio.Sources.Analytics.StatusChange.Declaration.Detail.Absence.Declaration.Event
{
    using System.Collections.Generic;
    using Extensions;
    using Analytics.Event;
    using Model.StatusChange.Declaration.Enum;
    using Pages.StatusChange.Declaration.Detail.Absence.Declaration;
    using SeldeTo.Analytics.Providers.FollowAnalytics;
    using NormeZo.Utils.Converters;

    /// <see cref="IStatusChangeAbsenceDeclarationEvent" />
    public class StatusChangeAbsenceDeclarationEvent : BaseEvent<StatusChangeAbsenceDeclarationExitActionType>, IStatusChangeAbsenceDeclarationEvent
    {
        /// <summary>
        /// Name of event.
        /// </summary>
        internal const string EVENT_NAME = "Changement absence 2/4";

        /// <summary>
        /// Attribute name for <see cref="_daysLeftOnPageLaunched"/>
        /// </summary>
        internal const string DAYS_LEFT_ON_START_ATTRIBUTE = "Jours restants entrée";

        /// <summary>
        /// Attribute name for <see cref="_daysLeftOnPageExit"/>
        /// </summary>
        internal const string DAYS_LEFT_ON_QUIT_ATTRIBUTE = "Jours restants sortie";

        /// <summary>
        /// Attribute name for <see cref="_stillLookingForAJob"/>
        /// </summary>
        internal const string STILL_LOOKING_FOR_A_JOB_ATTRIBUTE = "Toujours en recherche d'emploi";

        /// <summary>
        /// <see cref="StatusChangeAbsenceDeclarationExitActionType"/>
        /// </summary>
        internal static readonly IDictionary<StatusChangeAbsenceDeclarationExitActionType, string> ExitActionMapper = new Dictionary<StatusChangeAbsenceDeclarationExitActionType, string>
        {
            { StatusChangeAbsenceDeclarationExitActionType.Back, "Back" },
            { StatusChangeAbsenceDeclarationExitActionType.Continue, "Poursuivre" }
        };

        /// <summary>
        /// Mapper <see cref="StatusChangeAnswerState"/>
        /// </summary>
        private readonly Mapper<StatusChangeAnswerState, bool?> _statusChangeAnswerStateMapper;

        /// <summary>
        /// Days left when page is launched.
        /// </summary>
        /// <see cref="StatusChangeAbsenceDeclarationViewModel.AbsenceDaysAuthorized"/>
        private double _daysLeftOnPageLaunched;

        /// <summary>
        /// Days left when page is quit.
        /// </summary>
        /// <see cref="StatusChangeAbsenceDeclarationViewModel.AbsenceDaysLeft"/>
        private double _daysLeftOnPageExit;

        /// <summary>
        /// Jobseeker still looking for a job?
        /// </summary>
        private bool? _stillLookingForAJob;

        /// <summary>
        /// Unanswered (or unknown) values have no mapping and are sent as "N/A".
        /// </summary>
        public StatusChangeAbsenceDeclarationEvent()
            : base(EVENT_NAME, ValueWrapper.FromMapping(ExitActionMapper))
        {
            _statusChangeAnswerStateMapper = new Mapper<StatusChangeAnswerState, bool?>
            {
                { StatusChangeAnswerState.YES, true },
                { StatusChangeAnswerState.NO, false }
            };
        }

        /// <summary>
        /// Initializes the event.
        /// </summary>
        /// <param name="vm">The vm.</param>
        public void InitializeEvent(StatusChangeAbsenceDeclarationViewModel vm)
        {
            // The entry value comes from AbsenceDaysAuthorized, while the exit value comes from
            // AbsenceDaysLeft. The two can differ even when the user changes nothing.
            _daysLeftOnPageLaunched = vm.AbsenceDaysAuthorized;
        }

        /// <summary>
        /// Updates the event.
        /// </summary>
        /// <param name="vm">The vm.</param>
        public void UpdateEvent(StatusChangeAbsenceDeclarationViewModel vm)
        {
            // This overwrites on each exit, so if exit handlers fire more than once, the last one
            // wins.
            _daysLeftOnPageExit = vm.AbsenceDaysLeft;
            // A null answer stays null and is sent as "N/A".
            _stillLookingForAJob = _statusChangeAnswerStateMapper.ToOrDefault(vm.IsLookingForAJob.Value);
        }

        /// <summary>
        /// Convert event into a <see cref="FollowAnalyticsEvent"/>
        /// </summary>
        /// <returns><see cref="FollowAnalyticsEvent"/></returns>
        public override FollowAnalyticsEvent AsEvent()
        {
            FollowAnalyticsEvent @event = base.AsEvent();
            // The entry and exit values are sent side by side, so the days taken on the page can
            // be read as the difference, for example 20 at entry and 15 at exit means 5 days.
            @event.SetDouble(DAYS_LEFT_ON_START_ATTRIBUTE, _daysLeftOnPageLaunched);
            @event.SetDouble(DAYS_LEFT_ON_QUIT_ATTRIBUTE, _daysLeftOnPageExit);
            // When the answer is null, the attribute is sent as "N/A" rather than left out.
            @event.SetNullableBoolean(STILL_LOOKING_FOR_A_JOB_ATTRIBUTE, _stillLookingForAJob, "N/A");

            return @event;
        }
    }
}
