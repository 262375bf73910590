/*
 * Describes the sick-leave entry of the status-change list. The constructor fills the shared texts
 * and flags, requires a document upload, and creates a SinglePeriodStatusChangeEvent with code
 * "SS", which matches its factory key. It shares its declaration page and summary logic with
 * maternity leave and differs only in texts, the upload flag and the code.
 */
using prinevio.Sources.Analytics.StatusChange.List.Event;
using prinevio.Sources.Model.StatusChange.Data;
using prinevio.Sources.Model.StatusChange.Declaration.Events;
using prinevio.Sources.Res;
using prinevio.Sources.Services.StatusChange.Dto;

namespace prinevio.Sources.Model.StatusChange.Data
{
    public class SickLeaveStatusChangeData : AbstractStatusChangeData
    {
        /// <summary>
        /// Same object as Declaration, typed so Summary can read HasEndDate and the dates.
        /// </summary>
        private readonly SinglePeriodStatusChangeEvent _declaration;

        public SickLeaveStatusChangeData(bool isPending, StatusChangeDto data)
        {
            ListItemLabel = AppResources.StatusChangeSickLeaveLabel;
            PageTitle = AppResources.StatusChangeSickLeaveTitle;
            DeclarationPageKey = "StatusChangeSinglePeriodDeclarationPage";
            ExitActionType = StatusChangeListExitActionType.SickLeave;
            IsPending = isPending;
            NeedDocumentUploadable = true;
            NumberOfStep = 3;
            _declaration = new SinglePeriodStatusChangeEvent()
            {
                RegisterDate = data.RegisterDate,
                StatusChangeType = "SS"
            };

            Declaration = _declaration;
        }

        public override StatusChangeSummaryData Summary
        {
            get
            {
                var summaryData = new StatusChangeSummaryData()
                {
                    DeclarationTitle = AppResources.StatusChangeSummarySickLeaveLabel,
                    StartDate = _declaration.StartDate.Value,
                    IsLookingForAJob = _declaration.IsLookingForAJob.Value
                };

                // EndDate is included only when an end date was declared; otherwise it stays
                // default(DateTime).
                if (_declaration.HasEndDate)
                    summaryData.EndDate = _declaration.EndDate.Value;

                return summaryData;
            }
        }

        public override string ConfirmationPageTextTitle => AppResources.StatusChangeSickLeaveConfirmationPageTextTitle;
    }
}
