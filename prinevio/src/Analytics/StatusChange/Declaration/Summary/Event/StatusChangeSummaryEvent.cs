/*
 * Builds the FollowAnalytics event for the declaration summary step. InitializeEvent picks one of
 * five step names from the runtime type of the status change. The event adds no attributes of its
 * own, and the configurer sets its exit action to back or continue.
 */
using System.Collections.Generic;
using prinevio.Sources.Analytics.Event;
using prinevio.Sources.Model.StatusChange.Data;
using prinevio.Sources.Pages.StatusChange.Declaration.Summary;

namespace prinevio.Sources.Analytics.StatusChange.Declaration.Summary.Event
{
    public class StatusChangeSummaryEvent : BaseEvent<StatusChangeSummaryExitActionType>, IStatusChangeSummaryEvent
    {
        /// <summary>
        /// Fallback name. It has the same text as the single-period event's fallback and is kept
        /// for a null status change or an unlisted subtype such as
        /// TrainingDepartureStatusChangeData.
        /// </summary>
        internal const string EVENT_NAME = "Changement récap";
        internal const string ABSENCE_SUMMARY_EVENT_NAME = "Changement absence 3/4";
        internal const string BACK_TO_WORK_SUMMARY_EVENT_NAME = "Changement reprise activité 2/3";
        internal const string RETIREMENT_SUMMARY_EVENT_NAME = "Changement retraite 2/3";
        internal const string SICK_LEAVE_SUMMARY_EVENT_NAME = "Changement maladie 2/3";
        internal const string BIRTH_LEAVE_SUMMARY_EVENT_NAME = "Changement maternité 2/3";

        /// <summary>
        /// Reported labels for SetExitAction: Back gives "Back" and Continue gives "Poursuivre".
        /// </summary>
        internal static readonly IDictionary<StatusChangeSummaryExitActionType, string> ExitActionMapper =
            new Dictionary<StatusChangeSummaryExitActionType, string>
            {
                {StatusChangeSummaryExitActionType.Back, "Back"},
                {StatusChangeSummaryExitActionType.Continue, "Poursuivre"}
            };

        public StatusChangeSummaryEvent()
            : base(EVENT_NAME, ValueWrapper.FromMapping(ExitActionMapper))
        {
        }

        public void InitializeEvent(StatusChangeSummaryViewModel vm)
        {
            if (vm.StatusChange == null)
            {
                return;
            }

            // No default branch, so an unmatched subtype keeps EVENT_NAME.
            switch (vm.StatusChange)
            {
                case AbsenceStatusChangeData _: EventName = ABSENCE_SUMMARY_EVENT_NAME; break;
                case ReturnToWorkStatusChangeData _: EventName = BACK_TO_WORK_SUMMARY_EVENT_NAME; break;
                case RetirementDepartureStatusChangeData _: EventName = RETIREMENT_SUMMARY_EVENT_NAME; break;
                case SickLeaveStatusChangeData _: EventName = SICK_LEAVE_SUMMARY_EVENT_NAME; break;
                case MaternityLeaveStatusChangeData _: EventName = BIRTH_LEAVE_SUMMARY_EVENT_NAME; break;
            }
        }
    }
}
