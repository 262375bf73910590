/*
 * Names the analytics event for the attachment step of a status-change confirmation after the kind
 * of status change, and maps each exit action to the label reported with it. The event starts
 * under a general name, and InitializeEvent switches it to a per-kind name once the view model is
 * known.
 */
using prinevio.Sources.Analytics.Event;
using prinevio.Sources.Model.StatusChange.Data;
using prinevio.Sources.Pages.StatusChange.Declaration.Confirmation.Attachment;
using System.Collections.Generic;

namespace prinevio.Sources.Analytics.StatusChange.Declaration.Confirmation.Attachment.Event
{
    public class StatusChangeConfirmationAttachmentEvent : BaseEvent<StatusChangeConfirmationAttachmentExitActionType>,
        IStatusChangeConfirmationAttachmentEvent
    {
        internal const string EVENT_NAME = "Changement Confirmation Justificatifs";
        internal const string BACK_TO_WORK_CONFIRMATION_ATTACHMENT_EVENT_NAME = "Changement reprise activité 3/3 Justificatifs";
        internal const string RETIREMENT_CONFIRMATION_ATTACHMENT_EVENT_NAME = "Changement retraite 3/3 Justificatifs";
        internal const string INTERNSHIP_CONFIRMATION_ATTACHMENT_EVENT_NAME = "Changement stage Justificatifs";
        internal const string SICK_LEAVE_CONFIRMATION_ATTACHMENT_EVENT_NAME = "Changement maladie 3/3 Justificatifs";

        /// <summary>
        /// The static ExitActionMapper is initialized before any instance constructor runs, so it
        /// already holds its entries when it is passed here, even though it is declared further
        /// down.
        /// </summary>
        public StatusChangeConfirmationAttachmentEvent() : base(EVENT_NAME, ValueWrapper.FromMapping<StatusChangeConfirmationAttachmentExitActionType>(ExitActionMapper))
        {
        }

        public void InitializeEvent(StatusChangeConfirmationAttachmentViewModel vm)
        {
            // Without a status change the event name is left as it is, which is the name the event
            // already had.
            if (vm.StatusChange == null)
            {
                return;
            }

            // Type patterns are tried in order and the first match wins. Only four kinds have a
            // name here, and any other subtype keeps the current name. For example, a sick-leave
            // change selects the sick-leave name.
            switch (vm.StatusChange)
            {
                case ReturnToWorkStatusChangeData _:
                    EventName = BACK_TO_WORK_CONFIRMATION_ATTACHMENT_EVENT_NAME;
                    break;
                case RetirementDepartureStatusChangeData _:
                    EventName = RETIREMENT_CONFIRMATION_ATTACHMENT_EVENT_NAME;
                    break;
                case TrainingDepartureStatusChangeData _:
                    EventName = INTERNSHIP_CONFIRMATION_ATTACHMENT_EVENT_NAME;
                    break;
                case SickLeaveStatusChangeData _:
                    EventName = SICK_LEAVE_CONFIRMATION_ATTACHMENT_EVENT_NAME;
                    break;
            }
        }

        /// <summary>
        /// Keys are the three exit actions of the attachment step and values are the labels
        /// reported for them. Back keeps an English label while Later and Now use French ones.
        /// </summary>
        internal static readonly IDictionary<StatusChangeConfirmationAttachmentExitActionType, string> ExitActionMapper = new Dictionary<StatusChangeConfirmationAttachmentExitActionType, string>()
        {
            {StatusChangeConfirmationAttachmentExitActionType.Back, "Back"},
            {StatusChangeConfirmationAttachmentExitActionType.Later, "Plus tard"},
            {StatusChangeConfirmationAttachmentExitActionType.Now, "Maintenant"}
        };
    }
}
