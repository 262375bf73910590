/*
 * Names the analytics event for the common confirmation step of a status change after the kind of
 * change, and maps the three exit actions to the labels reported with them. The event starts under
 * a general name, and InitializeEvent switches it to a per-kind name once the view model is known.
 * This step covers six kinds, including absence and maternity, which the attachment step does not
 * handle.
 */
using prinevio.Sources.Analytics.Event;
using prinevio.Sources.Model.StatusChange.Data;
using prinevio.Sources.Pages.StatusChange.Declaration.Confirmation.Commons;
using System.Collections.Generic;

namespace prinevio.Sources.Analytics.StatusChange.Declaration.Confirmation.Commons.Event
{
    public class StatusChangeConfirmationCommonsEvent : BaseEvent<StatusChangeConfirmationCommonsExitActionType>,
        IStatusChangeConfirmationCommonsEvent
    {
        internal const string EVENT_NAME = "Changement Confirmation";
        internal const string ABSENCE_CONFIRMATION_EVENT_NAME = "Changement absence 4/4";
        internal const string BACK_TO_WORK_CONFIRMATION_EVENT_NAME = "Changement reprise activité 3/3";
        internal const string RETIREMENT_CONFIRMATION_EVENT_NAME = "Changement retraite 3/3";
        internal const string INTERNSHIP_CONFIRMATION_EVENT_NAME = "Changement stage";
        internal const string SICK_LEAVE_CONFIRMATION_EVENT_NAME = "Changement maladie 3/3";
        internal const string BIRTH_LEAVE_CONFIRMATION_EVENT_NAME = "Changement maternité 3/3";
        /// <summary>
        /// Used by ExitActionMapper below as the label for the upload-attachment exit action.
        /// </summary>
        internal const string UPLOAD_ATTACHMENT = "Justificatifs à fournir";

        /// <summary>
        /// The static mapping is initialized before any instance exists, so it already holds its
        /// three entries here despite being declared later.
        /// </summary>
        public StatusChangeConfirmationCommonsEvent() : base(EVENT_NAME, ValueWrapper.FromMapping<StatusChangeConfirmationCommonsExitActionType>(ExitActionMapper))
        {
        }

        public void InitializeEvent(StatusChangeConfirmationCommonsViewModel vm)
        {
            // Without a status change, the current event name is kept.
            if (vm.StatusChange == null)
            {
                return;
            }
            
            // Type patterns are tried in order and the first match wins. A subtype outside these
            // six keeps the current name. For example, a maternity-leave change sets the maternity
            // name.
            switch (vm.StatusChange)
            {
                case AbsenceStatusChangeData _:
                    EventName = ABSENCE_CONFIRMATION_EVENT_NAME;
                    break;
                case ReturnToWorkStatusChangeData _:
                    EventName = BACK_TO_WORK_CONFIRMATION_EVENT_NAME;
                    break;
                case RetirementDepartureStatusChangeData _:
                    EventName = RETIREMENT_CONFIRMATION_EVENT_NAME;
                    break;
                case TrainingDepartureStatusChangeData _:
                    EventName = INTERNSHIP_CONFIRMATION_EVENT_NAME;
                    break;
                case SickLeaveStatusChangeData _:
                    EventName = SICK_LEAVE_CONFIRMATION_EVENT_NAME;
                    break;
                case MaternityLeaveStatusChangeData _:
                    EventName = BIRTH_LEAVE_CONFIRMATION_EVENT_NAME;
                    break;
            }
        }

        /// <summary>
        /// End and UploadAttachment take the place of the attachment step's Later and Now. Back has
        /// the same label in both steps.
        /// </summary>
        internal static readonly IDictionary<StatusChangeConfirmationCommonsExitActionType, string> ExitActionMapper = new Dictionary<StatusChangeConfirmationCommonsExitActionType, string>()
        {
            {StatusChangeConfirmationCommonsExitActionType.Back, "Back"},
            {StatusChangeConfirmationCommonsExitActionType.End, "Terminer"},
            {StatusChangeConfirmationCommonsExitActionType.UploadAttachment, UPLOAD_ATTACHMENT}
        };
    }
}
