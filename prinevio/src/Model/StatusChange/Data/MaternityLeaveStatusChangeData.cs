/*
 * Describes the maternity-leave entry of the status-change list. The constructor fills the shared
 * texts and flags and creates a SinglePeriodStatusChangeEvent with code "MT", which matches this
 * type's factory key. It shares the single-period declaration page with sick leave. Summary copies
 * the period back and includes EndDate only when one was declared.
 */
using prinevio.Sources.Analytics.StatusChange.List.Event;
using prinevio.Sources.Model.StatusChange.Data;
using prinevio.Sources.Model.StatusChange.Declaration.Events;
using prinevio.Sources.Res;
using prinevio.Sources.Services.StatusChange.Dto;

namespace prinevio.Sources.Model.StatusChange.Data
{
    public class MaternityLeaveStatusChangeData : AbstractStatusChangeData
    {
        /// <summary>
        /// Same object as Declaration, typed so Summary can read HasEndDate and the dates.
        /// </summary>
        private readonly SinglePeriodStatusChangeEvent _declaration;

        public MaternityLeaveStatusChangeData(bool isPending, StatusChangeDto data)
        {
            ListItemLabel = AppResources.StatusChangeMaternityLeaveLabel;
            PageTitle = AppResources.StatusChangeMaternityLeaveTitle;
            DeclarationPageKey = "StatusChangeSinglePeriodDeclarationPage";
            ExitActionType = StatusChangeListExitActionType.BirthLeave;
            IsPending = isPending;
            NeedDocumentUploadable = false;
            NumberOfStep = 3;
            _declaration = new SinglePeriodStatusChangeEvent()
            {
                RegisterDate = data.RegisterDate,
                StatusChangeType = "MT"
            };

            Declaration = _declaration;
        }

        public override StatusChangeSummaryData Summary
        {
            get
            {
                var summaryData = new StatusChangeSummaryData()
                {
                    DeclarationTitle = AppResources.StatusChangeSummaryMaternityLeaveLabel,
                    StartDate = _declaration.StartDate.Value,
                    IsLookingForAJob = _declaration.IsLookingForAJob.Value
                };

                // With no declared end date, the summary's EndDate stays default(DateTime). The
                // event's EndDate field is not read in that case; LoadDefaultValues sets it to the
                // current time and its validator skips it.
                if (_declaration.HasEndDate)
                    summaryData.EndDate = _declaration.EndDate.Value;

                return summaryData;
            }
        }

        public override string ConfirmationPageTextTitle => AppResources.StatusChangeMaternityLeaveConfirmationPageTextTitle;
    }
}
