/*
 * Describes the absence entry of the status-change list. The constructor fills the shared texts,
 * popup texts and flags from resources and from the incoming StatusChangeDto. It also creates the
 * AbsenceStatusChangeEvent that the declaration pages fill in, and Summary reads that event back.
 * The event's StatusChangeType "IN" is the same key StatusChangeDataFactory uses to build this
 * type.
 */
using prinevio.Sources.Analytics.StatusChange.List.Event;
using prinevio.Sources.Model.StatusChange.Data;
using prinevio.Sources.Model.StatusChange.Declaration.Events;
using prinevio.Sources.Res;
using prinevio.Sources.Services.StatusChange.Dto;

namespace prinevio.Sources.Model.StatusChange.Data
{
    public class AbsenceStatusChangeData : AbstractStatusChangeData
    {
        /// <summary>
        /// Same object as Declaration, typed so Summary can read absence fields without casting.
        /// </summary>
        private readonly AbsenceStatusChangeEvent _declaration;

        public AbsenceStatusChangeData(bool isPending, StatusChangeDto data)
        {
            ListItemLabel = AppResources.StatusChangeAbsenceLabel;
            PageTitle = AppResources.StatusChangeAbsenceTitle;
            DeclarationPageKey = "StatusChangeAbsenceIntroductionPage";
            ExitActionType = StatusChangeListExitActionType.Absence;
            IsPending = isPending;
            // The maternity, retirement, return-to-work and sick-leave entries leave IsEnabled at
            // its base default of true, but a pending absence disables itself.
            IsEnabled = !isPending;
            NeedDocumentUploadable = false;
            DisabledPopupTitle = AppResources.StatusChangeAbsenceAlreadyDeclaredDisabledPopupTitle;
            DisabledPopupMessageWithMoreThanOnePending = AppResources.StatusChangeAbsenceAlreadyDeclaredWithMoreThanOneDisabledPopupMessage;
            DisabledPopupMessageWithOnlyOnePending = AppResources.StatusChangeAbsenceAlreadyDeclaredOnlyOneDisabledPopupMessage;
            DisabledPopupButton = AppResources.StatusChangeAbsenceAlreadyDeclaredDisabledPopupButton;
            SummaryConfirmationPopupTitle = AppResources.StatusChangeSummaryConfirmationPopupPopupTitle;
            SummaryConfirmationPopupMessage = AppResources.StatusChangeSummaryConfirmationPopupMessage;
            SummaryConfirmationPopupButtonOk = AppResources.StatusChangeSummaryConfirmationPopupOkButton;
            SummaryConfirmationPopupButtonCancel = AppResources.StatusChangeSummaryConfirmationPopupCancelButton;
            NumberOfStep = 4;
            // Only this entry copies the absence-day count from the DTO, so the value stays 0 in
            // the other entries.
            NbDayAbsenceAlreadyTaken = data.NbDayAbsenceAlreadyTaken;
            _declaration = new AbsenceStatusChangeEvent()
            {
                RegisterDate = data.RegisterDate,
                StatusChangeType = "IN"
            };

            Declaration = _declaration;
        }

        /// <summary>
        /// Each read builds a new summary and always reads EndDate, unlike the single-period
        /// entries, which copy it only when HasEndDate is set.
        /// </summary>
        public override StatusChangeSummaryData Summary => new StatusChangeSummaryData()
        {
            DeclarationTitle = AppResources.StatusChangeSummaryAbsenceLabel,
            StartDate = _declaration.StartDate.Value,
            EndDate = _declaration.EndDate.Value,
            IsLookingForAJob = _declaration.IsLookingForAJob.Value
        };

        public override string ConfirmationPageTextTitle => AppResources.StatusChangeAbsenceConfirmationPageTextTitle;
    }
}
