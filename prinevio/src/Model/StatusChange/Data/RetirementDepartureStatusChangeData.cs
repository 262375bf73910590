/*
 * Describes the retirement-departure entry of the status-change list. The constructor fills the
 * shared texts and flags, requires a document upload, and creates a
 * RetirementDepartureStatusChangeEvent with code "RT", which matches its factory key. Summary
 * turns the filled event into a start date plus the job-search answer.
 */
using prinevio.Sources.Analytics.StatusChange.List.Event;
using prinevio.Sources.Model.StatusChange.Data;
using prinevio.Sources.Model.StatusChange.Declaration.Events;
using prinevio.Sources.Res;
using prinevio.Sources.Services.StatusChange.Dto;

namespace prinevio.Sources.Model.StatusChange.Data
{
    public class RetirementDepartureStatusChangeData : AbstractStatusChangeData
    {
        /// <summary>
        /// Same object as Declaration, typed for reading its fields in Summary.
        /// </summary>
        private readonly RetirementDepartureStatusChangeEvent _declaration;

        public RetirementDepartureStatusChangeData(bool isPending, StatusChangeDto data)
        {
            ListItemLabel = AppResources.StatusChangeRetirementDepartureLabel;
            PageTitle = AppResources.StatusChangeRetirementDepartureTitle;
            DeclarationPageKey = "StatusChangeRetirementDepartureDeclarationPage";
            ExitActionType = StatusChangeListExitActionType.Retirement;
            IsPending = isPending;
            NeedDocumentUploadable = true;
            NumberOfStep = 3;
            _declaration = new RetirementDepartureStatusChangeEvent()
            {
                RegisterDate = data.RegisterDate,
                StatusChangeType = "RT"
            };

            Declaration = _declaration;
        }

        /// <summary>
        /// No EndDate is copied, so the summary's EndDate is always default(DateTime) for this
        /// entry.
        /// </summary>
        public override StatusChangeSummaryData Summary => new StatusChangeSummaryData()
        {
            DeclarationTitle = AppResources.StatusChangeSummaryRetirementDepartureLabel,
            StartDate = _declaration.StartDate.Value,
            IsLookingForAJob = _declaration.IsLookingForAJob.Value
        };

        public override string ConfirmationPageTextTitle => AppResources.StatusChangeRetirementDepartureConfirmationPageTextTitle;
    }
}
