/*
 * Builds the FollowAnalytics event for the screen that lists the status changes a user can
 * declare. InitializeEvent walks the supplied status changes and, for each known subtype, records
 * whether that change is still available or already declared. AsEvent copies the six recorded
 * values into six string attributes on top of the event built by the base class. A subtype with no
 * entry in the list leaves its field null, so AsEvent passes null for that attribute. The exit
 * action reports which status was chosen, or back.
 */
using System.Collections.Generic;
using System.Linq;
using prinevio.Sources.Analytics.Event;
using prinevio.Sources.Model.StatusChange.Data;
using SeldeTo.Analytics.Providers.FollowAnalytics;

namespace prinevio.Sources.Analytics.StatusChange.List.Event
{
    public class StatusChangeListEvent : BaseEvent<StatusChangeListExitActionType>, IStatusChangeListEvent
    {
        internal const string EVENT_NAME = "Déclarer un changement";
        internal const string STATUS_ABSENCE_ATTRIBUTE = "Statut Absence";
        internal const string STATUS_SICK_LEAVE_ATTRIBUTE = "Statut Arrêt maladie";
        internal const string STATUS_RETIREMENT_ATTRIBUTE = "Statut Départ en retraite";
        internal const string STATUS_INTERNSHIP_ATTRIBUTE = "Statut Entrée en stage";
        internal const string STATUS_BIRTH_LEAVE_ATTRIBUTE = "Statut Congé maternité";
        internal const string STATUS_BACK_TO_WORK_ATTRIBUTE = "Statut Reprise d'activité";

        /// <summary>
        /// The only two values a filled status field can hold. GetCompletionStatus picks between
        /// them.
        /// </summary>
        internal const string STATUS_AVAILABLE = "disponible";
        internal const string STATUS_PENDING = "déjà déclaré";

        internal const string NAVIGATE_TO_ABSENCE = "Absence";
        internal const string NAVIGATE_TO_SICK_LEAVE = "Arrêt maladie";
        internal const string NAVIGATE_TO_RETIREMENT = "Départ en retraite";
        internal const string NAVIGATE_TO_INTERNSHIP = "Entrée en stage";
        internal const string NAVIGATE_TO_BIRTH_LEAVE = "Congé maternité";
        internal const string NAVIGATE_TO_BACK_TO_WORK = "Reprise d'activité";

        /// <summary>
        /// Seven exit actions. The navigation labels reuse the NAVIGATE_TO_* constants, so choosing
        /// SickLeave is reported as "Arrêt maladie".
        /// </summary>
        internal static readonly IDictionary<StatusChangeListExitActionType, string> ExitActionMapper =
            new Dictionary<StatusChangeListExitActionType, string>
            {
                {StatusChangeListExitActionType.Back, "Back"},
                {StatusChangeListExitActionType.Absence, NAVIGATE_TO_ABSENCE},
                {StatusChangeListExitActionType.SickLeave, NAVIGATE_TO_SICK_LEAVE},
                {StatusChangeListExitActionType.Retirement, NAVIGATE_TO_RETIREMENT},
                {StatusChangeListExitActionType.Internship, NAVIGATE_TO_INTERNSHIP},
                {StatusChangeListExitActionType.BirthLeave, NAVIGATE_TO_BIRTH_LEAVE},
                {StatusChangeListExitActionType.BackToWork, NAVIGATE_TO_BACK_TO_WORK}
            };

        /// <summary>
        /// One field per attribute. InitializeEvent fills them and AsEvent reads them. A field
        /// stays null until a matching entry is seen.
        /// </summary>
        private string _statusAbsenceValue;
        private string _statusSickLeaveValue;
        private string _statusRetirementValue;
        private string _statusInternshipValue;
        private string _statusBirthLeaveValue;
        private string _statusBackToWorkValue;

        public StatusChangeListEvent() : base(EVENT_NAME, ValueWrapper.FromMapping(ExitActionMapper))
        {
        }

        public void InitializeEvent(StatusChangesInformationsData informationData)
        {
            // A null informations object or a null list returns at once and leaves all six fields
            // null.
            if (informationData?.StatusChanges == null)
            {
                return;
            }

            // Null entries are filtered out. If the list has two entries of the same subtype, the
            // later entry overwrites the earlier one's value.
            foreach (var data in informationData.StatusChanges.Where(data => data != null))
            {
                switch (data)
                {
                    case AbsenceStatusChangeData _:
                        _statusAbsenceValue = GetCompletionStatus(data.IsPending);
                        break;
                    case ReturnToWorkStatusChangeData _:
                        _statusBackToWorkValue = GetCompletionStatus(data.IsPending);
                        break;
                    case RetirementDepartureStatusChangeData _:
                        _statusRetirementValue = GetCompletionStatus(data.IsPending);
                        break;
                    // A training departure is recorded under the internship attribute.
                    case TrainingDepartureStatusChangeData _:
                        _statusInternshipValue = GetCompletionStatus(data.IsPending);
                        break;
                    case SickLeaveStatusChangeData _:
                        _statusSickLeaveValue = GetCompletionStatus(data.IsPending);
                        break;
                    case MaternityLeaveStatusChangeData _:
                        _statusBirthLeaveValue = GetCompletionStatus(data.IsPending);
                        break;
                }
            }
        }

        /// <summary>
        /// Example: IsPending false gives "disponible" and IsPending true gives "déjà déclaré".
        /// </summary>
        private string GetCompletionStatus(bool isPending)
        {
            return !isPending ? STATUS_AVAILABLE : STATUS_PENDING;
        }

        public override FollowAnalyticsEvent AsEvent()
        {
            var @event = base.AsEvent();
            // Fields that InitializeEvent never filled are passed to SetString as null.
            @event.SetString(STATUS_ABSENCE_ATTRIBUTE, _statusAbsenceValue);
            @event.SetString(STATUS_SICK_LEAVE_ATTRIBUTE, _statusSickLeaveValue);
            @event.SetString(STATUS_RETIREMENT_ATTRIBUTE, _statusRetirementValue);
            @event.SetString(STATUS_INTERNSHIP_ATTRIBUTE, _statusInternshipValue);
            @event.SetString(STATUS_BIRTH_LEAVE_ATTRIBUTE, _statusBirthLeaveValue);
            @event.SetString(STATUS_BACK_TO_WORK_ATTRIBUTE, _statusBackToWorkValue);

            return @event;
        }
    }
}
