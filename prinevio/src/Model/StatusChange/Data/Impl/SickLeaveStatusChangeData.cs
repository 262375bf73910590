/*
 * Describes the sick-leave change, built on the single-period event and the declaration page
 * shared by one-period declarations. The constructor creates the event tagged "SS", and Summary
 * reads it back once the pages have filled it.
 */
using prinevio.Sources.Model.StatusChange.Declaration.Events;
using prinevio.Sources.Services.StatusChange.Dto;
using prinevio.Sources.Res;

namespace prinevio.Sources.Model.StatusChange.Data.Impl
{
    public class SickLeaveStatusChangeData : AbstractStatusChangeData
    {
        private readonly SinglePeriodStatusChangeEvent _declaration;

        public SickLeaveStatusChangeData(bool isPending, StatusChangeDto data)
        {
            ListItemLabel = AppResources.StatusChangeSickLeaveLabel;

            PageTitle = AppResources.StatusChangeSickLeaveTitle;
            DeclarationPageKey = "StatusChangeSinglePeriodDeclarationPage";
            IsPending = isPending;
            NeedDocumentUploadable = true;
            NumberOfStep = 3;

            _declaration = new SinglePeriodStatusChangeEvent(null)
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
                // Start date and job-search answer are read with .Value, so both must be set
                // before Summary is read.
                var summaryData = new StatusChangeSummaryData()
                {
                    DeclarationTitle = AppResources.StatusChangeSummarySickLeaveLabel,
                    StartDate = _declaration.StartDate.Value,
                    IsLookingForAJob = _declaration.IsLookingForAJob.Value
                };

                // The end date is optional here: it is copied only when the event says one was
                // given, so an open-ended leave shows only its start date.
                if (_declaration.HasEndDate)
                {
                    summaryData.EndDate = _declaration.EndDate.Value;
                }

                return summaryData;
            }
        }

        public override string ConfirmationPageTextTitle
        {
            get { return AppResources.StatusChangeSickLeaveConfirmationPageTextTitle; }
        }
    }
}
