/*
 * Describes the return-to-work change. The constructor fixes its labels, page key and three steps,
 * and creates the event that the declaration pages then fill in. Summary later reads that same
 * event back for display.
 */
using prinevio.Sources.Model.StatusChange.Declaration.Events;
using prinevio.Sources.Services.StatusChange.Dto;
using prinevio.Sources.Res;
using prinevio.Sources.Model.StatusChange.Declaration.Enum;

namespace prinevio.Sources.Model.StatusChange.Data.Impl
{
    public class ReturnToWorkStatusChangeData : AbstractStatusChangeData
    {
        private readonly ReturnToWorkStatusChangeEvent _declaration;

        public ReturnToWorkStatusChangeData(bool isPending, StatusChangeDto data)
        {
            ListItemLabel = AppResources.StatusChangeReturnToWorkLabel;

            PageTitle = AppResources.StatusChangeReturnToWorkTitle;
            DeclarationPageKey = "StatusChangeReturnToWorkDeclarationPage";
            IsPending = isPending;
            NeedDocumentUploadable = true;
            NumberOfStep = 3;


            // The event is kept both in the typed field, so Summary can read its specific fields
            // without a cast, and in the base Declaration property used by shared code; both refer
            // to one object.
            _declaration = new ReturnToWorkStatusChangeEvent(null)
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
                // Every field is read with .Value, so start date, work time, contract type and the
                // job-search answer must all be filled before Summary is read.
                var summaryData = new StatusChangeSummaryData()
                {
                    DeclarationTitle = AppResources.StatusChangeSummaryReturnToWorkLabel,
                    StartDate = _declaration.StartDate.Value,
                    WorkTime = _declaration.WorkTime.Value,
                    ContractType = _declaration.ContractType.Value,
                    IsLookingForAJob = _declaration.IsLookingForAJob.Value
                };

                // An end date is copied only for the CDD contract type, which matches the request
                // factory sending finDePeriode in the same case.
                if (_declaration.ContractType.Value == StatusChangeContractType.CDD)
                {
                    summaryData.EndDate = _declaration.EndDate.Value;
                }

                return summaryData;
            }
        }

        public override string ConfirmationPageTextTitle
        {
            get { return AppResources.StatusChangeReturnToWorkConfirmationPageTextTitle; }
        }
    }
}
