/*
 * Fixed status-change definition for a training departure. The constructor sets the list label,
 * the shared confirmation page key, the internship exit action, the pending flag and the
 * document-upload requirement. The overrides supply the confirmation title, text, icon and page
 * title from resources, and keep the back button visible.
 */
using prinevio.Sources.Analytics.StatusChange.List.Event;
using prinevio.Sources.Services.StatusChange.Dto;

namespace prinevio.Sources.Model.StatusChange.Data
{
    public class TrainingDepartureStatusChangeData : AbstractStatusChangeData
    {
        public TrainingDepartureStatusChangeData(bool isPending, StatusChangeDto data)
        {
            ListItemLabel = Res.AppResources.StatusChangeTrainingDepartureLabel;
            DeclarationPageKey = "StatusChangeConfirmationCommonsPage";
            ExitActionType = StatusChangeListExitActionType.Internship;
            IsPending = isPending;
            NeedDocumentUploadable = true;
        }

        /// <summary>
        /// Each read builds a new, empty StatusChangeSummaryData.
        /// </summary>
        public override StatusChangeSummaryData Summary => new StatusChangeSummaryData();

        public override string ConfirmationPageTextTitle => Res.AppResources.StatusChangeTrainingDepartureConfirmationPageTextTitle;

        public override string ConfirmationPageIcon => "status_change_internship.png";

        public override string ConfirmationPageText => Res.AppResources.StatusChangeTrainingDepartureConfirmationPageText;

        public override string PageTitle => Res.AppResources.StatusChangeTrainingDepartureLabel;

        public override bool IsBackButtonVisible => true;
    }
}
