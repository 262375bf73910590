/*
 * Builds the FollowAnalytics event for the single-period sick-leave or maternity-leave declaration
 * step. On page launch, InitializeEvent picks the event name from the runtime type of the view
 * model's status change. When the user leaves the page, UpdateEvent copies the job-search answer
 * and the end-date flag into two fields. AsEvent later reads those two fields and adds them as
 * attributes to the event that the base class builds. If AsEvent runs before UpdateEvent, the
 * nullable answer is still null and the end-date flag is false.
 */
using System.Collections.Generic;
using prinevio.Sources.Analytics.Event;
using prinevio.Sources.Model.StatusChange.Data;
using prinevio.Sources.Model.StatusChange.Declaration.Enum;
using prinevio.Sources.Pages.StatusChange.Declaration.Detail.SinglePeriod;
using SeldeTo.Analytics.Providers.FollowAnalytics;
using NormeZo.Utils.Converters;

namespace prinevio.Sources.Analytics.StatusChange.Declaration.Detail.SinglePeriod.Event
{
    public class StatusChangeSinglePeriodDeclarationEvent : BaseEvent<StatusChangeSinglePeriodDeclarationExitActionType>, IStatusChangeSinglePeriodDeclarationEvent
    {
        /// <summary>
        /// Fallback name, kept when InitializeEvent returns early or the status change is neither
        /// sick leave nor maternity leave.
        /// </summary>
        internal const string EVENT_NAME = "Changement récap";
        internal const string SICK_LEAVE_SUMMARY_EVENT_NAME = "Changement maladie 1/3";
        internal const string BIRTH_LEAVE_SUMMARY_EVENT_NAME = "Changement maternité 1/3";

        internal const string STILL_LOOKING_FOR_A_JOB_ATTRIBUTE = "Toujours en recherche d'emploi";
        internal const string IS_END_DATE_DEFINED_ATTRIBUTE = "Date de fin";

        /// <summary>
        /// Exit-action labels. ValueWrapper.FromMapping hands them to the base class, so
        /// SetExitAction(Back) is reported as "Back" and SetExitAction(Continue) as "Poursuivre".
        /// </summary>
        internal static readonly IDictionary<StatusChangeSinglePeriodDeclarationExitActionType, string> ExitActionMapper =
            new Dictionary<StatusChangeSinglePeriodDeclarationExitActionType, string>
            {
                {StatusChangeSinglePeriodDeclarationExitActionType.Back, "Back"},
                {StatusChangeSinglePeriodDeclarationExitActionType.Continue, "Poursuivre"}
            };

        /// <summary>
        /// Turns the tri-state answer into a nullable bool: YES gives true, NO gives false.
        /// </summary>
        private readonly Mapper<StatusChangeAnswerState, bool?> _statusChangeAnswerStateMapper;
        
        private bool? _stillLookingForAJob;
        private bool _isEndDateDefined;

        /// <summary>
        /// Unanswered (or unknown) values have no mapping and are sent as "N/A".
        /// </summary>
        public StatusChangeSinglePeriodDeclarationEvent()
            : base(EVENT_NAME, ValueWrapper.FromMapping(ExitActionMapper))
        {
            _statusChangeAnswerStateMapper = new Mapper<StatusChangeAnswerState, bool?>
            {
                { StatusChangeAnswerState.YES, true },
                { StatusChangeAnswerState.NO, false }
            };
        }

        public void InitializeEvent(StatusChangeSinglePeriodDeclarationViewModel vm)
        {
            // With no status change the name stays EVENT_NAME.
            if (vm.StatusChange == null)
            {
                return;
            }

            // The switch has no default, so any other subtype leaves EventName unchanged.
            switch (vm.StatusChange)
            {
                case SickLeaveStatusChangeData _: EventName = SICK_LEAVE_SUMMARY_EVENT_NAME; break;
                case MaternityLeaveStatusChangeData _: EventName = BIRTH_LEAVE_SUMMARY_EVENT_NAME; break;
            }
        }
        
        public void UpdateEvent(StatusChangeSinglePeriodDeclarationViewModel vm)
        {
            // Example: YES stores true and NO stores false. Any other state is absent from the
            // mapper and goes through ToOrDefault.
            _stillLookingForAJob = _statusChangeAnswerStateMapper.ToOrDefault(vm.IsLookingForAJob.Value);
            _isEndDateDefined = vm.HasEndDate;
        }

        public override FollowAnalyticsEvent AsEvent()
        {
            var @event = base.AsEvent();
            // The "N/A" text is the fallback the call receives for a null answer.
            @event.SetNullableBoolean(STILL_LOOKING_FOR_A_JOB_ATTRIBUTE, _stillLookingForAJob, "N/A");
            @event.SetBoolean(IS_END_DATE_DEFINED_ATTRIBUTE, _isEndDateDefined);

            return @event;
        }
    }
}
