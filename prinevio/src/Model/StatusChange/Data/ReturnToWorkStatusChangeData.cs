/*
 * Describes the return-to-work entry of the status-change list. The constructor fills the shared
 * texts and flags, requires a document upload, and creates a ReturnToWorkStatusChangeEvent with
 * code "RA", which matches its factory key. Unlike the other entries, its summary also carries the
 * work time and contract type.
 */
using prinevio.Sources.Analytics.StatusChange.List.Event;
using prinevio.Sources.Model.StatusChange.Data;
using prinevio.Sources.Model.StatusChange.Declaration.Enum;
using prinevio.Sources.Model.StatusChange.Declaration.Events;
using prinevio.Sources.Res;
using prinevio.Sources.Services.StatusChange.Dto;

namespace prinevio.Sources.Model.StatusChange.Data
{
    public class ReturnToWorkStatusChangeData : AbstractStatusChangeData
    {
        /// <summary>
        /// Same object as Declaration, typed so Summary can read the contract and work-time fields.
        /// </summary>
        private readonly ReturnToWorkStatusChangeEvent _declaration;

        public ReturnToWorkStatusChangeData(bool isPending, StatusChangeDto data)
        {
            ListItemLabel = AppResources.StatusChangeReturnToWorkLabel;
            PageTitle = AppResources.StatusChangeReturnToWorkTitle;
            DeclarationPageKey = "StatusChangeReturnToWorkDeclarationPage";
            ExitActionType = StatusChangeListExitActionType.BackToWork;
            IsPending = isPending;
            NeedDocumentUploadable = true;
            NumberOfStep = 3;
            _declaration = new ReturnToWorkStatusChangeEvent()
            {
                RegisterDate = data.RegisterDate,
                StatusChangeType = "RA"
            };

            Declaration = _declaration;
        }

        public override StatusChangeSummaryData Summary
        {
            get
            {
                var result = new StatusChangeSummaryData()
                {
                    DeclarationTitle = AppResources.StatusChangeSummaryReturnToWorkLabel,
                    StartDate = _declaration.StartDate.Value,
                    WorkTime = _declaration.WorkTime.Value,
                    ContractType = _declaration.ContractType.Value,
                    IsLookingForAJob = _declaration.IsLookingForAJob.Value,
                };

                // The end date is copied only for a CDD contract. For any other contract type, the
                // event's EndDate is not read and the summary's EndDate stays default(DateTime).
                if (_declaration.ContractType.Value == StatusChangeContractType.CDD)
                    result.EndDate = _declaration.EndDate.Value;

                return result;
            }
        }

        public override string ConfirmationPageTextTitle => AppResources.StatusChangeReturnToWorkConfirmationPageTextTitle;
    }
}
