namespace prinevio.Sources.Res {
    public partial class AppResources {

        public static string StatusChangeConfirmationAttachmentNowButton {
            get {
                return ResourceManager.GetString("StatusChangeConfirmationAttachmentNowButton", resourceCulture);
            }
        }
        
        public static string StatusChangeConfirmationAttachmentPageTitle {
            get {
                return ResourceManager.GetString("StatusChangeConfirmationAttachmentPageTitle", resourceCulture);
            }
        }
        
        public static string StatusChangeConfirmationAttachmentUploadText {
            get {
                return ResourceManager.GetString("StatusChangeConfirmationAttachmentUploadText", resourceCulture);
            }
        }
        
        public static string StatusChangeConfirmationCommonsEndButton {
            get {
                return ResourceManager.GetString("StatusChangeConfirmationCommonsEndButton", resourceCulture);
            }
        }
        
        public static string StatusChangeConfirmationCommonsNextButton {
            get {
                return ResourceManager.GetString("StatusChangeConfirmationCommonsNextButton", resourceCulture);
            }
        }
        
        public static string StatusChangeConfirmationCommonsPageText {
            get {
                return ResourceManager.GetString("StatusChangeConfirmationCommonsPageText", resourceCulture);
            }
        }

        public static string StatusChangeConfirmationCommonsPageTextTitle {
            get {
                return ResourceManager.GetString("StatusChangeConfirmationCommonsPageTextTitle", resourceCulture);
            }
        }

        public static string StatusChangeConfirmationCommonsPageTitle {
            get {
                return ResourceManager.GetString("StatusChangeConfirmationCommonsPageTitle", resourceCulture);
            }
        }

        public static string StatusChangeDeclarationCancelButton {
            get {
                return ResourceManager.GetString("StatusChangeDeclarationCancelButton", resourceCulture);
            }
        }
        
        public static string StatusChangeDeclarationIsLookingForAJobLabel {
            get {
                return ResourceManager.GetString("StatusChangeDeclarationIsLookingForAJobLabel", resourceCulture);
            }
        }
        
        public static string StatusChangeDeclarationOkButton {
            get {
                return ResourceManager.GetString("StatusChangeDeclarationOkButton", resourceCulture);
            }
        }
        
        public static string StatusChangeDefaultEndDateMaxErrorMessage {
            get {
                return ResourceManager.GetString("StatusChangeDefaultEndDateMaxErrorMessage", resourceCulture);
            }
        }
        
        public static string StatusChangeDefaultEndDateMinErrorMessage {
            get {
                return ResourceManager.GetString("StatusChangeDefaultEndDateMinErrorMessage", resourceCulture);
            }
        }
        
        public static string StatusChangeDefaultMandatoryErrorMessage {
            get {
                return ResourceManager.GetString("StatusChangeDefaultMandatoryErrorMessage", resourceCulture);
            }
        }
        
        public static string StatusChangeDefaultStartDateMaxErrorMessage {
            get {
                return ResourceManager.GetString("StatusChangeDefaultStartDateMaxErrorMessage", resourceCulture);
            }
        }
        
        public static string StatusChangeDefaultStartDateMinErrorMessage {
            get {
                return ResourceManager.GetString("StatusChangeDefaultStartDateMinErrorMessage", resourceCulture);
            }
        }
        
        public static string StatusChangeDefaultStartDateMinRegisterErrorMessage {
            get {
                return ResourceManager.GetString("StatusChangeDefaultStartDateMinRegisterErrorMessage", resourceCulture);
            }
        }

        public static string StatusChangeListButtonMayotteLabel {
            get {
                return ResourceManager.GetString("StatusChangeListButtonMayotteLabel", resourceCulture);
            }
        }

        public static string StatusChangeListInformationLabel {
            get {
                return ResourceManager.GetString("StatusChangeListInformationLabel", resourceCulture);
            }
        }
        
        public static string StatusChangeListInformationMayotteLabel {
            get {
                return ResourceManager.GetString("StatusChangeListInformationMayotteLabel", resourceCulture);
            }
        }

        public static string StatusChangeListTitle {
            get {
                return ResourceManager.GetString("StatusChangeListTitle", resourceCulture);
            }
        }
        
        public static string StatusChangeMaternityLeaveConfirmationPageTextTitle {
            get {
                return ResourceManager.GetString("StatusChangeMaternityLeaveConfirmationPageTextTitle", resourceCulture);
            }
        }
        
        public static string StatusChangeMaternityLeaveLabel {
            get {
                return ResourceManager.GetString("StatusChangeMaternityLeaveLabel", resourceCulture);
            }
        }
        
        public static string StatusChangeMaternityLeaveTitle {
            get {
                return ResourceManager.GetString("StatusChangeMaternityLeaveTitle", resourceCulture);
            }
        }
        
        public static string StatusChangeNoMoreAbsenceDaysLeftImpactLabel {
            get {
                return ResourceManager.GetString("StatusChangeNoMoreAbsenceDaysLeftImpactLabel", resourceCulture);
            }
        }
        
        public static string StatusChangeNotPossibleErreurPopupButton {
            get {
                return ResourceManager.GetString("StatusChangeNotPossibleErreurPopupButton", resourceCulture);
            }
        }
        
        public static string StatusChangeNotPossibleErreurPopupMessage {
            get {
                return ResourceManager.GetString("StatusChangeNotPossibleErreurPopupMessage", resourceCulture);
            }
        }
        
        public static string StatusChangeNotPossibleErreurPopupTitle {
            get {
                return ResourceManager.GetString("StatusChangeNotPossibleErreurPopupTitle", resourceCulture);
            }
        }
        
        public static string StatusChangeRetirementDepartureConfirmationPageTextTitle {
            get {
                return ResourceManager.GetString("StatusChangeRetirementDepartureConfirmationPageTextTitle", resourceCulture);
            }
        }
        
        public static string StatusChangeRetirementDepartureLabel {
            get {
                return ResourceManager.GetString("StatusChangeRetirementDepartureLabel", resourceCulture);
            }
        }
        
        public static string StatusChangeRetirementDepartureStartDateLabel {
            get {
                return ResourceManager.GetString("StatusChangeRetirementDepartureStartDateLabel", resourceCulture);
            }
        }
        
        public static string StatusChangeRetirementDepartureTitle {
            get {
                return ResourceManager.GetString("StatusChangeRetirementDepartureTitle", resourceCulture);
            }
        }
        
        public static string StatusChangeReturnToWorkCDDContractTypeLabel {
            get {
                return ResourceManager.GetString("StatusChangeReturnToWorkCDDContractTypeLabel", resourceCulture);
            }
        }
        
        public static string StatusChangeReturnToWorkCDIContractTypeLabel {
            get {
                return ResourceManager.GetString("StatusChangeReturnToWorkCDIContractTypeLabel", resourceCulture);
            }
        }
        
        public static string StatusChangeReturnToWorkConfirmationPageTextTitle {
            get {
                return ResourceManager.GetString("StatusChangeReturnToWorkConfirmationPageTextTitle", resourceCulture);
            }
        }
        
        public static string StatusChangeReturnToWorkContractTypeLabel {
            get {
                return ResourceManager.GetString("StatusChangeReturnToWorkContractTypeLabel", resourceCulture);
            }
        }
        
        public static string StatusChangeReturnToWorkEndDateLabel {
            get {
                return ResourceManager.GetString("StatusChangeReturnToWorkEndDateLabel", resourceCulture);
            }
        }
        
        public static string StatusChangeReturnToWorkFullWorkTimeLabel {
            get {
                return ResourceManager.GetString("StatusChangeReturnToWorkFullWorkTimeLabel", resourceCulture);
            }
        }
        
        public static string StatusChangeReturnToWorkLabel {
            get {
                return ResourceManager.GetString("StatusChangeReturnToWorkLabel", resourceCulture);
            }
        }
        
        public static string StatusChangeReturnToWorkPartialWorkTimeLabel {
            get {
                return ResourceManager.GetString("StatusChangeReturnToWorkPartialWorkTimeLabel", resourceCulture);
            }
        }
        
        public static string StatusChangeReturnToWorkStartDateLabel {
            get {
                return ResourceManager.GetString("StatusChangeReturnToWorkStartDateLabel", resourceCulture);
            }
        }
        
        public static string StatusChangeReturnToWorkTitle {
            get {
                return ResourceManager.GetString("StatusChangeReturnToWorkTitle", resourceCulture);
            }
        }
        
        public static string StatusChangeReturnToWorkWorkTimeLabel {
            get {
                return ResourceManager.GetString("StatusChangeReturnToWorkWorkTimeLabel", resourceCulture);
            }
        }
        
        public static string StatusChangeSickLeaveConfirmationPageTextTitle {
            get {
                return ResourceManager.GetString("StatusChangeSickLeaveConfirmationPageTextTitle", resourceCulture);
            }
        }
        
        public static string StatusChangeSickLeaveLabel {
            get {
                return ResourceManager.GetString("StatusChangeSickLeaveLabel", resourceCulture);
            }
        }
        
        public static string StatusChangeSickLeaveTitle {
            get {
                return ResourceManager.GetString("StatusChangeSickLeaveTitle", resourceCulture);
            }
        }
        
        public static string StatusChangeSinglePeriodAddEndDateLabel {
            get {
                return ResourceManager.GetString("StatusChangeSinglePeriodAddEndDateLabel", resourceCulture);
            }
        }
        
        public static string StatusChangeSinglePeriodEndDateLabel {
            get {
                return ResourceManager.GetString("StatusChangeSinglePeriodEndDateLabel", resourceCulture);
            }
        }
        
        public static string StatusChangeSinglePeriodRemoveEndDateLabel {
            get {
                return ResourceManager.GetString("StatusChangeSinglePeriodRemoveEndDateLabel", resourceCulture);
            }
        }
        
        public static string StatusChangeSinglePeriodStartDateLabel {
            get {
                return ResourceManager.GetString("StatusChangeSinglePeriodStartDateLabel", resourceCulture);
            }
        }
        
        public static string StatusChangeSummaryAbsenceLabel {
            get {
                return ResourceManager.GetString("StatusChangeSummaryAbsenceLabel", resourceCulture);
            }
        }
        
        public static string StatusChangeSummaryCancelButton {
            get {
                return ResourceManager.GetString("StatusChangeSummaryCancelButton", resourceCulture);
            }
        }
        
        public static string StatusChangeSummaryConfirmationPopupCancelButton {
            get {
                return ResourceManager.GetString("StatusChangeSummaryConfirmationPopupCancelButton", resourceCulture);
            }
        }
        
        public static string StatusChangeSummaryConfirmationPopupMessage {
            get {
                return ResourceManager.GetString("StatusChangeSummaryConfirmationPopupMessage", resourceCulture);
            }
        }
        
        public static string StatusChangeSummaryConfirmationPopupOkButton {
            get {
                return ResourceManager.GetString("StatusChangeSummaryConfirmationPopupOkButton", resourceCulture);
            }
        }
        
        public static string StatusChangeSummaryConfirmationPopupPopupTitle {
            get {
                return ResourceManager.GetString("StatusChangeSummaryConfirmationPopupPopupTitle", resourceCulture);
            }
        }
        
        public static string StatusChangeSummaryContractTypeLabel {
            get {
                return ResourceManager.GetString("StatusChangeSummaryContractTypeLabel", resourceCulture);
            }
        }
        
        public static string StatusChangeSummaryEndDateLabel {
            get {
                return ResourceManager.GetString("StatusChangeSummaryEndDateLabel", resourceCulture);
            }
        }
        
        public static string StatusChangeSummaryIsLookingForAJobNoLabel {
            get {
                return ResourceManager.GetString("StatusChangeSummaryIsLookingForAJobNoLabel", resourceCulture);
            }
        }
        
        public static string StatusChangeSummaryIsLookingForAJobYesLabel {
            get {
                return ResourceManager.GetString("StatusChangeSummaryIsLookingForAJobYesLabel", resourceCulture);
            }
        }
        
        public static string StatusChangeSummaryMaternityLeaveLabel {
            get {
                return ResourceManager.GetString("StatusChangeSummaryMaternityLeaveLabel", resourceCulture);
            }
        }
        
        public static string StatusChangeSummaryOkButton {
            get {
                return ResourceManager.GetString("StatusChangeSummaryOkButton", resourceCulture);
            }
        }
        
        public static string StatusChangeSummaryRetirementDepartureLabel {
            get {
                return ResourceManager.GetString("StatusChangeSummaryRetirementDepartureLabel", resourceCulture);
            }
        }
        
        public static string StatusChangeSummaryReturnToWorkLabel {
            get {
                return ResourceManager.GetString("StatusChangeSummaryReturnToWorkLabel", resourceCulture);
            }
        }
        
        public static string StatusChangeSummarySickLeaveLabel {
            get {
                return ResourceManager.GetString("StatusChangeSummarySickLeaveLabel", resourceCulture);
            }
        }
        
        public static string StatusChangeSummaryStartDateLabel {
            get {
                return ResourceManager.GetString("StatusChangeSummaryStartDateLabel", resourceCulture);
            }
        }
        
        public static string StatusChangeSummaryTitle {
            get {
                return ResourceManager.GetString("StatusChangeSummaryTitle", resourceCulture);
            }
        }
        
        public static string StatusChangeSummaryWorkTimeFullLabel {
            get {
                return ResourceManager.GetString("StatusChangeSummaryWorkTimeFullLabel", resourceCulture);
            }
        }
        
        public static string StatusChangeSummaryWorkTimeLabel {
            get {
                return ResourceManager.GetString("StatusChangeSummaryWorkTimeLabel", resourceCulture);
            }
        }
        
        public static string StatusChangeSummaryWorkTimePartialLabel {
            get {
                return ResourceManager.GetString("StatusChangeSummaryWorkTimePartialLabel", resourceCulture);
            }
        }
        
        public static string StatusChangeTechnicalErreurPopupButton {
            get {
                return ResourceManager.GetString("StatusChangeTechnicalErreurPopupButton", resourceCulture);
            }
        }
        
        public static string StatusChangeTechnicalErreurPopupMessage {
            get {
                return ResourceManager.GetString("StatusChangeTechnicalErreurPopupMessage", resourceCulture);
            }
        }
        
        public static string StatusChangeTechnicalErreurPopupTitle {
            get {
                return ResourceManager.GetString("StatusChangeTechnicalErreurPopupTitle", resourceCulture);
            }
        }
        
        public static string StatusChangeTrainingDepartureConfirmationPageText {
            get {
                return ResourceManager.GetString("StatusChangeTrainingDepartureConfirmationPageText", resourceCulture);
            }
        }
        
        public static string StatusChangeTrainingDepartureConfirmationPageTextTitle {
            get {
                return ResourceManager.GetString("StatusChangeTrainingDepartureConfirmationPageTextTitle", resourceCulture);
            }
        }

        public static string StatusChangeTrainingDepartureLabel {
            get {
                return ResourceManager.GetString("StatusChangeTrainingDepartureLabel", resourceCulture);
            }
        }

        public static string StatusUpdateAttachmentDocumentNeededCHG {
            get {
                return ResourceManager.GetString("StatusUpdateAttachmentDocumentNeededCHG", resourceCulture);
            }
        }
        
        public static string StatusUpdateAttachmentDocumentNeededFST {
            get {
                return ResourceManager.GetString("StatusUpdateAttachmentDocumentNeededFST", resourceCulture);
            }
        }
        
        public static string StatusUpdateAttachmentDocumentNeededINV {
            get {
                return ResourceManager.GetString("StatusUpdateAttachmentDocumentNeededINV", resourceCulture);
            }
        }
        
        public static string StatusUpdateAttachmentDocumentNeededMAT {
            get {
                return ResourceManager.GetString("StatusUpdateAttachmentDocumentNeededMAT", resourceCulture);
            }
        }
        
        public static string StatusUpdateAttachmentDocumentNeededPAY {
            get {
                return ResourceManager.GetString("StatusUpdateAttachmentDocumentNeededPAY", resourceCulture);
            }
        }
        
        public static string StatusUpdateAttachmentDocumentNeededRET {
            get {
                return ResourceManager.GetString("StatusUpdateAttachmentDocumentNeededRET", resourceCulture);
            }
        }
        
        public static string StatusUpdateAttachmentDocumentNeededSTA {
            get {
                return ResourceManager.GetString("StatusUpdateAttachmentDocumentNeededSTA", resourceCulture);
            }
        }
        
        public static string StatusUpdateAttachmentNeededLabel {
            get {
                return ResourceManager.GetString("StatusUpdateAttachmentNeededLabel", resourceCulture);
            }
        }
        
        public static string StatusUpdateAttachmentPageTitle {
            get {
                return ResourceManager.GetString("StatusUpdateAttachmentPageTitle", resourceCulture);
            }
        }
        
        public static string StatusUpdateBackButtonLabel {
            get {
                return ResourceManager.GetString("StatusUpdateBackButtonLabel", resourceCulture);
            }
        }
        
        public static string StatusUpdateCalendarAddToCalendar {
            get {
                return ResourceManager.GetString("StatusUpdateCalendarAddToCalendar", resourceCulture);
            }
        }
        
        public static string StatusUpdateCalendarMonthLabel {
            get {
                return ResourceManager.GetString("StatusUpdateCalendarMonthLabel", resourceCulture);
            }
        }
        
        public static string StatusUpdateCalendarMonthLabelAccessible {
            get {
                return ResourceManager.GetString("StatusUpdateCalendarMonthLabelAccessible", resourceCulture);
            }
        }
        
        public static string StatusUpdateCalendarNewDatePopupCancelButton {
            get {
                return ResourceManager.GetString("StatusUpdateCalendarNewDatePopupCancelButton", resourceCulture);
            }
        }
        
        public static string StatusUpdateCalendarNewDatePopupMessage {
            get {
                return ResourceManager.GetString("StatusUpdateCalendarNewDatePopupMessage", resourceCulture);
            }
        }
        
        public static string StatusUpdateCalendarNewDatePopupOkButton {
            get {
                return ResourceManager.GetString("StatusUpdateCalendarNewDatePopupOkButton", resourceCulture);
            }
        }
        
        public static string StatusUpdateCalendarNewDatePopupTitle {
            get {
                return ResourceManager.GetString("StatusUpdateCalendarNewDatePopupTitle", resourceCulture);
            }
        }
        
        public static string StatusUpdateCalendarNotALotPeriodMessage1 {
            get {
                return ResourceManager.GetString("StatusUpdateCalendarNotALotPeriodMessage1", resourceCulture);
            }
        }
        
        public static string StatusUpdateCalendarNotALotPeriodMessage2 {
            get {
                return ResourceManager.GetString("StatusUpdateCalendarNotALotPeriodMessage2", resourceCulture);
            }
        }
        
        public static string StatusUpdateCalendarPaymentLabel {
            get {
                return ResourceManager.GetString("StatusUpdateCalendarPaymentLabel", resourceCulture);
            }
        }
        
        public static string StatusUpdateCalendarPeriodLabel {
            get {
                return ResourceManager.GetString("StatusUpdateCalendarPeriodLabel", resourceCulture);
            }
        }
        
        public static string StatusUpdateCalendarTitle {
            get {
                return ResourceManager.GetString("StatusUpdateCalendarTitle", resourceCulture);
            }
        }
        
        public static string StatusUpdateConfirmationAddressLabel {
            get {
                return ResourceManager.GetString("StatusUpdateConfirmationAddressLabel", resourceCulture);
            }
        }
        
        public static string StatusUpdateConfirmationAttachmentAppTabLabel {
            get {
                return ResourceManager.GetString("StatusUpdateConfirmationAttachmentAppTabLabel", resourceCulture);
            }
        }
        
        public static string StatusUpdateConfirmationAttachmentDoneButton {
            get {
                return ResourceManager.GetString("StatusUpdateConfirmationAttachmentDoneButton", resourceCulture);
            }
        }
        
        public static string StatusUpdateConfirmationAttachmentIntroductionLabel {
            get {
                return ResourceManager.GetString("StatusUpdateConfirmationAttachmentIntroductionLabel", resourceCulture);
            }
        }
        
        public static string StatusUpdateConfirmationAttachmentJustificatoryLabel {
            get {
                return ResourceManager.GetString("StatusUpdateConfirmationAttachmentJustificatoryLabel", resourceCulture);
            }
        }
        
        public static string StatusUpdateConfirmationAttachmentLoginInfoAccessibilityText {
            get {
                return ResourceManager.GetString("StatusUpdateConfirmationAttachmentLoginInfoAccessibilityText", resourceCulture);
            }
        }
        
        public static string StatusUpdateConfirmationAttachmentLoginInfoText {
            get {
                return ResourceManager.GetString("StatusUpdateConfirmationAttachmentLoginInfoText", resourceCulture);
            }
        }
        
        public static string StatusUpdateConfirmationAttachmentPostTabLabel {
            get {
                return ResourceManager.GetString("StatusUpdateConfirmationAttachmentPostTabLabel", resourceCulture);
            }
        }
        
        public static string StatusUpdateConfirmationAttachmentTitle {
            get {
                return ResourceManager.GetString("StatusUpdateConfirmationAttachmentTitle", resourceCulture);
            }
        }
        
        public static string StatusUpdateConfirmationAttachmentUploadClosePopupMessage {
            get {
                return ResourceManager.GetString("StatusUpdateConfirmationAttachmentUploadClosePopupMessage", resourceCulture);
            }
        }
        
        public static string StatusUpdateConfirmationAttachmentUploadClosePopupOkButton {
            get {
                return ResourceManager.GetString("StatusUpdateConfirmationAttachmentUploadClosePopupOkButton", resourceCulture);
            }
        }
        
        public static string StatusUpdateConfirmationAttachmentUploadClosePopupTitle {
            get {
                return ResourceManager.GetString("StatusUpdateConfirmationAttachmentUploadClosePopupTitle", resourceCulture);
            }
        }
        
        public static string StatusUpdateConfirmationAttachmentUploadLaterButton {
            get {
                return ResourceManager.GetString("StatusUpdateConfirmationAttachmentUploadLaterButton", resourceCulture);
            }
        }
        
        public static string StatusUpdateConfirmationAttachmentUploadNowButton {
            get {
                return ResourceManager.GetString("StatusUpdateConfirmationAttachmentUploadNowButton", resourceCulture);
            }
        }
        
        public static string StatusUpdateConfirmationAttachmentUploadText {
            get {
                return ResourceManager.GetString("StatusUpdateConfirmationAttachmentUploadText", resourceCulture);
            }
        }
        
        public static string StatusUpdateConfirmationCommonsDoneButtonLabel {
            get {
                return ResourceManager.GetString("StatusUpdateConfirmationCommonsDoneButtonLabel", resourceCulture);
            }
        }
        
        public static string StatusUpdateConfirmationCommonsGetPdfButtonLabel {
            get {
                return ResourceManager.GetString("StatusUpdateConfirmationCommonsGetPdfButtonLabel", resourceCulture);
            }
        }
        
        public static string StatusUpdateConfirmationCommonsNextButtonLabel {
            get {
                return ResourceManager.GetString("StatusUpdateConfirmationCommonsNextButtonLabel", resourceCulture);
            }
        }
        
        public static string StatusUpdateConfirmationCommonsPdfErrorPopupMessage {
            get {
                return ResourceManager.GetString("StatusUpdateConfirmationCommonsPdfErrorPopupMessage", resourceCulture);
            }
        }
        
        public static string StatusUpdateConfirmationCommonsPdfErrorPopupOkButton {
            get {
                return ResourceManager.GetString("StatusUpdateConfirmationCommonsPdfErrorPopupOkButton", resourceCulture);
            }
        }
        
        public static string StatusUpdateConfirmationCommonsPdfErrorPopupTitle {
            get {
                return ResourceManager.GetString("StatusUpdateConfirmationCommonsPdfErrorPopupTitle", resourceCulture);
            }
        }
        
        public static string StatusUpdateConfirmationCommonsTitle {
            get {
                return ResourceManager.GetString("StatusUpdateConfirmationCommonsTitle", resourceCulture);
            }
        }
        
        public static string StatusUpdateConsultationAttachmentButton {
            get {
                return ResourceManager.GetString("StatusUpdateConsultationAttachmentButton", resourceCulture);
            }
        }
        
        public static string StatusUpdateConsultationBackButtonLabel {
            get {
                return ResourceManager.GetString("StatusUpdateConsultationBackButtonLabel", resourceCulture);
            }
        }
        
        public static string StatusUpdateConsultationEditButtonLabel {
            get {
                return ResourceManager.GetString("StatusUpdateConsultationEditButtonLabel", resourceCulture);
            }
        }
        
        public static string StatusUpdateConsultationGetPdfButton {
            get {
                return ResourceManager.GetString("StatusUpdateConsultationGetPdfButton", resourceCulture);
            }
        }
        
        public static string StatusUpdateConsultationHelpPopupMessage {
            get {
                return ResourceManager.GetString("StatusUpdateConsultationHelpPopupMessage", resourceCulture);
            }
        }
        
        public static string StatusUpdateConsultationHelpPopupOkButton {
            get {
                return ResourceManager.GetString("StatusUpdateConsultationHelpPopupOkButton", resourceCulture);
            }
        }
        
        public static string StatusUpdateConsultationHelpPopupTitle {
            get {
                return ResourceManager.GetString("StatusUpdateConsultationHelpPopupTitle", resourceCulture);
            }
        }
        
        public static string StatusUpdateConsultationPageTitle {
            get {
                return ResourceManager.GetString("StatusUpdateConsultationPageTitle", resourceCulture);
            }
        }
        
        public static string StatusUpdateConsultationPdfErrorPopupMessage {
            get {
                return ResourceManager.GetString("StatusUpdateConsultationPdfErrorPopupMessage", resourceCulture);
            }
        }
        
        public static string StatusUpdateConsultationPdfErrorPopupOkButton {
            get {
                return ResourceManager.GetString("StatusUpdateConsultationPdfErrorPopupOkButton", resourceCulture);
            }
        }
        
        public static string StatusUpdateConsultationPdfErrorPopupTitle {
            get {
                return ResourceManager.GetString("StatusUpdateConsultationPdfErrorPopupTitle", resourceCulture);
            }
        }
        
        public static string StatusUpdateConsultationSubTitleDeclared {
            get {
                return ResourceManager.GetString("StatusUpdateConsultationSubTitleDeclared", resourceCulture);
            }
        }
        
        public static string StatusUpdateDateAndReasonDetailDateQuestionLabel {
            get {
                return ResourceManager.GetString("StatusUpdateDateAndReasonDetailDateQuestionLabel", resourceCulture);
            }
        }
        
        public static string StatusUpdateDateAndReasonDetailErrorReasonMessage {
            get {
                return ResourceManager.GetString("StatusUpdateDateAndReasonDetailErrorReasonMessage", resourceCulture);
            }
        }
        
        public static string StatusUpdateDateAndReasonDetailReason0 {
            get {
                return ResourceManager.GetString("StatusUpdateDateAndReasonDetailReason0", resourceCulture);
            }
        }
        
        public static string StatusUpdateDateAndReasonDetailReason1 {
            get {
                return ResourceManager.GetString("StatusUpdateDateAndReasonDetailReason1", resourceCulture);
            }
        }
        
        public static string StatusUpdateDateAndReasonDetailReason2 {
            get {
                return ResourceManager.GetString("StatusUpdateDateAndReasonDetailReason2", resourceCulture);
            }
        }
        
        public static string StatusUpdateDateAndReasonDetailReasonPlaceHolder {
            get {
                return ResourceManager.GetString("StatusUpdateDateAndReasonDetailReasonPlaceHolder", resourceCulture);
            }
        }
        
        public static string StatusUpdateDateAndReasonDetailReasonQuestionLabel {
            get {
                return ResourceManager.GetString("StatusUpdateDateAndReasonDetailReasonQuestionLabel", resourceCulture);
            }
        }
        
        public static string StatusUpdateDateAndReasonDetailTitle {
            get {
                return ResourceManager.GetString("StatusUpdateDateAndReasonDetailTitle", resourceCulture);
            }
        }
        
        public static string StatusUpdateDateDetailStartDateQuestionLabel {
            get {
                return ResourceManager.GetString("StatusUpdateDateDetailStartDateQuestionLabel", resourceCulture);
            }
        }
        
        public static string StatusUpdateDateDetailTitle {
            get {
                return ResourceManager.GetString("StatusUpdateDateDetailTitle", resourceCulture);
            }
        }
        
        public static string StatusUpdateDetailCancelButtonLabel {
            get {
                return ResourceManager.GetString("StatusUpdateDetailCancelButtonLabel", resourceCulture);
            }
        }
        
        public static string StatusUpdateDetailDisabilityQuestionLabel {
            get {
                return ResourceManager.GetString("StatusUpdateDetailDisabilityQuestionLabel", resourceCulture);
            }
        }
        
        public static string StatusUpdateDetailInternshipPeriodQuestionLabel {
            get {
                return ResourceManager.GetString("StatusUpdateDetailInternshipPeriodQuestionLabel", resourceCulture);
            }
        }
        
        public static string StatusUpdateDetailLookingForAJobQuestionLabel {
            get {
                return ResourceManager.GetString("StatusUpdateDetailLookingForAJobQuestionLabel", resourceCulture);
            }
        }
        
        public static string StatusUpdateDetailMaternityLeaveQuestionLabel {
            get {
                return ResourceManager.GetString("StatusUpdateDetailMaternityLeaveQuestionLabel", resourceCulture);
            }
        }
        
        public static string StatusUpdateDetailOkButtonLabel {
            get {
                return ResourceManager.GetString("StatusUpdateDetailOkButtonLabel", resourceCulture);
            }
        }
        
        public static string StatusUpdateDetailRetirementQuestionLabel {
            get {
                return ResourceManager.GetString("StatusUpdateDetailRetirementQuestionLabel", resourceCulture);
            }
        }
        
        public static string StatusUpdateDetailSickLeaveQuestionLabel {
            get {
                return ResourceManager.GetString("StatusUpdateDetailSickLeaveQuestionLabel", resourceCulture);
            }
        }
        
        public static string StatusUpdateDetailWorkedPeriodicalyQuestionLabel {
            get {
                return ResourceManager.GetString("StatusUpdateDetailWorkedPeriodicalyQuestionLabel", resourceCulture);
            }
        }
        
        public static string StatusUpdateDetailWorkedQuestionLabel {
            get {
                return ResourceManager.GetString("StatusUpdateDetailWorkedQuestionLabel", resourceCulture);
            }
        }
        
        public static string StatusUpdateDisabilityDeclarationLabel {
            get {
                return ResourceManager.GetString("StatusUpdateDisabilityDeclarationLabel", resourceCulture);
            }
        }
        
        public static string StatusUpdateDisabilityQuestionLabel {
            get {
                return ResourceManager.GetString("StatusUpdateDisabilityQuestionLabel", resourceCulture);
            }
        }
        
        public static string StatusUpdateIncoherenceEditButtonLabel {
            get {
                return ResourceManager.GetString("StatusUpdateIncoherenceEditButtonLabel", resourceCulture);
            }
        }
        
        public static string StatusUpdateIncoherenceMessage {
            get {
                return ResourceManager.GetString("StatusUpdateIncoherenceMessage", resourceCulture);
            }
        }
        
        public static string StatusUpdateIncoherenceTitle {
            get {
                return ResourceManager.GetString("StatusUpdateIncoherenceTitle", resourceCulture);
            }
        }
        
        public static string StatusUpdateIncoherenceValidationButtonLabel {
            get {
                return ResourceManager.GetString("StatusUpdateIncoherenceValidationButtonLabel", resourceCulture);
            }
        }
        
        public static string StatusUpdateInternshipPeriodDeclarationLabel {
            get {
                return ResourceManager.GetString("StatusUpdateInternshipPeriodDeclarationLabel", resourceCulture);
            }
        }
        
        public static string StatusUpdateInternshipPeriodQuestionLabel {
            get {
                return ResourceManager.GetString("StatusUpdateInternshipPeriodQuestionLabel", resourceCulture);
            }
        }
        
        public static string StatusUpdateISAccessibilityCachet {
            get {
                return ResourceManager.GetString("StatusUpdateISAccessibilityCachet", resourceCulture);
            }
        }
        
        public static string StatusUpdateISAccessibilityWorkingTime {
            get {
                return ResourceManager.GetString("StatusUpdateISAccessibilityWorkingTime", resourceCulture);
            }
        }
        
        public static string StatusUpdateISAddPeriod {
            get {
                return ResourceManager.GetString("StatusUpdateISAddPeriod", resourceCulture);
            }
        }
        
        public static string StatusUpdateISCancelButton {
            get {
                return ResourceManager.GetString("StatusUpdateISCancelButton", resourceCulture);
            }
        }
    }
}
