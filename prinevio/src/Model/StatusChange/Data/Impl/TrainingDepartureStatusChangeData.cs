/*
 * Describes the training-departure change, which goes straight to the confirmation page with no
 * declaration steps. It sets no event, page title or step count, and it overrides both
 * confirmation texts.
 */
using prinevio.Sources.Model.StatusChange.Declaration;
using prinevio.Sources.Services.StatusChange.Dto;
using prinevio.Sources.Res;

namespace prinevio.Sources.Model.StatusChange.Data.Impl
{
    public class TrainingDepartureStatusChangeData : AbstractStatusChangeData
    {
        public TrainingDepartureStatusChangeData(bool isPending, StatusChangeDto data)
        {
            ListItemLabel = AppResources.StatusChangeTrainingDepartureLabel;
            DeclarationPageKey = "StatusChangeConfirmationPage";
            IsPending = isPending;
            NeedDocumentUploadable = true;
        }


        public override StatusChangeSummaryData Summary
        {
            // Returns an empty summary because there is no event to read from, so every field
            // keeps its default.
            get { return new StatusChangeSummaryData(); }
        }

        public override string ConfirmationPageTextTitle
        {
            get { return AppResources.StatusChangeTrainingDepartureConfirmationPageTextTitle; }
        }

        public override string ConfirmationPageText
        {
            get { return AppResources.StatusChangeTrainingDepartureConfirmationPageText; }
        }
    }
}
