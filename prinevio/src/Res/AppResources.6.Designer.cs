namespace prinevio.Sources.Res {
    public partial class AppResources {
        
        public static string StatusUpdateISInformations {
            get {
                return ResourceManager.GetString("StatusUpdateISInformations", resourceCulture);
            }
        }
        
        public static string StatusUpdateISInformationsTitle {
            get {
                return ResourceManager.GetString("StatusUpdateISInformationsTitle", resourceCulture);
            }
        }
        
        public static string StatusUpdateISPageTitle {
            get {
                return ResourceManager.GetString("StatusUpdateISPageTitle", resourceCulture);
            }
        }
        
        public static string StatusUpdateISSalary {
            get {
                return ResourceManager.GetString("StatusUpdateISSalary", resourceCulture);
            }
        }
        
        public static string StatusUpdateISTitle {
            get {
                return ResourceManager.GetString("StatusUpdateISTitle", resourceCulture);
            }
        }
        
        public static string StatusUpdateISValidationButton {
            get {
                return ResourceManager.GetString("StatusUpdateISValidationButton", resourceCulture);
            }
        }
        
        public static string StatusUpdateISWorkedPeriodAddNewPeriodLabel {
            get {
                return ResourceManager.GetString("StatusUpdateISWorkedPeriodAddNewPeriodLabel", resourceCulture);
            }
        }
        
        public static string StatusUpdateISWorkedPeriodCachetHintText {
            get {
                return ResourceManager.GetString("StatusUpdateISWorkedPeriodCachetHintText", resourceCulture);
            }
        }
        
        public static string StatusUpdateISWorkedPeriodCachetHintTextAccessible {
            get {
                return ResourceManager.GetString("StatusUpdateISWorkedPeriodCachetHintTextAccessible", resourceCulture);
            }
        }
        
        public static string StatusUpdateISWorkedPeriodCachetLabel {
            get {
                return ResourceManager.GetString("StatusUpdateISWorkedPeriodCachetLabel", resourceCulture);
            }
        }
        
        public static string StatusUpdateISWorkedPeriodCancelButton {
            get {
                return ResourceManager.GetString("StatusUpdateISWorkedPeriodCancelButton", resourceCulture);
            }
        }
        
        public static string StatusUpdateISWorkedPeriodEmployerLabel {
            get {
                return ResourceManager.GetString("StatusUpdateISWorkedPeriodEmployerLabel", resourceCulture);
            }
        }
        
        public static string StatusUpdateISWorkedPeriodEmployerNameAndIndexSeparator {
            get {
                return ResourceManager.GetString("StatusUpdateISWorkedPeriodEmployerNameAndIndexSeparator", resourceCulture);
            }
        }
        
        public static string StatusUpdateISWorkedPeriodEndDateLabel {
            get {
                return ResourceManager.GetString("StatusUpdateISWorkedPeriodEndDateLabel", resourceCulture);
            }
        }
        
        public static string StatusUpdateISWorkedPeriodFrom {
            get {
                return ResourceManager.GetString("StatusUpdateISWorkedPeriodFrom", resourceCulture);
            }
        }
        
        public static string StatusUpdateISWorkedPeriodHoursNumberHintText {
            get {
                return ResourceManager.GetString("StatusUpdateISWorkedPeriodHoursNumberHintText", resourceCulture);
            }
        }
        
        public static string StatusUpdateISWorkedPeriodHoursNumberHintTextAccessible {
            get {
                return ResourceManager.GetString("StatusUpdateISWorkedPeriodHoursNumberHintTextAccessible", resourceCulture);
            }
        }
        
        public static string StatusUpdateISWorkedPeriodHoursNumberLabel {
            get {
                return ResourceManager.GetString("StatusUpdateISWorkedPeriodHoursNumberLabel", resourceCulture);
            }
        }
        
        public static string StatusUpdateISWorkedPeriodModifyPeriodTitle {
            get {
                return ResourceManager.GetString("StatusUpdateISWorkedPeriodModifyPeriodTitle", resourceCulture);
            }
        }
        
        public static string StatusUpdateISWorkedPeriodNbPeriodRegisteredLabel {
            get {
                return ResourceManager.GetString("StatusUpdateISWorkedPeriodNbPeriodRegisteredLabel", resourceCulture);
            }
        }
        
        public static string StatusUpdateISWorkedPeriodNewPeriodAddedToast {
            get {
                return ResourceManager.GetString("StatusUpdateISWorkedPeriodNewPeriodAddedToast", resourceCulture);
            }
        }
        
        public static string StatusUpdateISWorkedPeriodPayementHintText {
            get {
                return ResourceManager.GetString("StatusUpdateISWorkedPeriodPayementHintText", resourceCulture);
            }
        }
        
        public static string StatusUpdateISWorkedPeriodPayementHintTextAccessible {
            get {
                return ResourceManager.GetString("StatusUpdateISWorkedPeriodPayementHintTextAccessible", resourceCulture);
            }
        }
        
        public static string StatusUpdateISWorkedPeriodPaymentLabel {
            get {
                return ResourceManager.GetString("StatusUpdateISWorkedPeriodPaymentLabel", resourceCulture);
            }
        }
        
        public static string StatusUpdateISWorkedPeriodStartDateLabel {
            get {
                return ResourceManager.GetString("StatusUpdateISWorkedPeriodStartDateLabel", resourceCulture);
            }
        }
        
        public static string StatusUpdateISWorkedPeriodTo {
            get {
                return ResourceManager.GetString("StatusUpdateISWorkedPeriodTo", resourceCulture);
            }
        }
        
        public static string StatusUpdateISWorkedPeriodValidationButton {
            get {
                return ResourceManager.GetString("StatusUpdateISWorkedPeriodValidationButton", resourceCulture);
            }
        }
        
        public static string StatusUpdateISWorkingTime {
            get {
                return ResourceManager.GetString("StatusUpdateISWorkingTime", resourceCulture);
            }
        }
        
        public static string StatusUpdateISWorkPeriodDeleteText {
            get {
                return ResourceManager.GetString("StatusUpdateISWorkPeriodDeleteText", resourceCulture);
            }
        }
        
        public static string StatusUpdateISWorkPeriodEditText {
            get {
                return ResourceManager.GetString("StatusUpdateISWorkPeriodEditText", resourceCulture);
            }
        }
        
        public static string StatusUpdateISWorkPeriodMessageText {
            get {
                return ResourceManager.GetString("StatusUpdateISWorkPeriodMessageText", resourceCulture);
            }
        }
        
        public static string StatusUpdateLegalInformationCancelButton {
            get {
                return ResourceManager.GetString("StatusUpdateLegalInformationCancelButton", resourceCulture);
            }
        }
        
        public static string StatusUpdateLegalInformationContent {
            get {
                return ResourceManager.GetString("StatusUpdateLegalInformationContent", resourceCulture);
            }
        }
        
        public static string StatusUpdateLegalInformationHeader {
            get {
                return ResourceManager.GetString("StatusUpdateLegalInformationHeader", resourceCulture);
            }
        }
        
        public static string StatusUpdateLegalInformationTitle {
            get {
                return ResourceManager.GetString("StatusUpdateLegalInformationTitle", resourceCulture);
            }
        }
        
        public static string StatusUpdateLegalInformationValidationButton {
            get {
                return ResourceManager.GetString("StatusUpdateLegalInformationValidationButton", resourceCulture);
            }
        }
        
        public static string StatusUpdateLegalInformationWarning {
            get {
                return ResourceManager.GetString("StatusUpdateLegalInformationWarning", resourceCulture);
            }
        }
        
        public static string StatusUpdateLookingForAJobDeclarationLabel {
            get {
                return ResourceManager.GetString("StatusUpdateLookingForAJobDeclarationLabel", resourceCulture);
            }
        }
        
        public static string StatusUpdateLookingForAJobQuestionLabel {
            get {
                return ResourceManager.GetString("StatusUpdateLookingForAJobQuestionLabel", resourceCulture);
            }
        }
        
        public static string StatusUpdateManageMyCalendarAddAllLabel {
            get {
                return ResourceManager.GetString("StatusUpdateManageMyCalendarAddAllLabel", resourceCulture);
            }
        }
        
        public static string StatusUpdateManageMyCalendarHelpLabel {
            get {
                return ResourceManager.GetString("StatusUpdateManageMyCalendarHelpLabel", resourceCulture);
            }
        }
        
        public static string StatusUpdateMaternityLeaveDeclarationLabel {
            get {
                return ResourceManager.GetString("StatusUpdateMaternityLeaveDeclarationLabel", resourceCulture);
            }
        }
        
        public static string StatusUpdateMaternityLeaveQuestionLabel {
            get {
                return ResourceManager.GetString("StatusUpdateMaternityLeaveQuestionLabel", resourceCulture);
            }
        }
        
        public static string StatusUpdateMyCalendarTitle {
            get {
                return ResourceManager.GetString("StatusUpdateMyCalendarTitle", resourceCulture);
            }
        }
        
        public static string StatusUpdateQuestionAccessibilityEditLabel {
            get {
                return ResourceManager.GetString("StatusUpdateQuestionAccessibilityEditLabel", resourceCulture);
            }
        }
        
        public static string StatusUpdateQuestionAccessibilityNoLabel {
            get {
                return ResourceManager.GetString("StatusUpdateQuestionAccessibilityNoLabel", resourceCulture);
            }
        }
        
        public static string StatusUpdateQuestionAccessibilityYesLabel {
            get {
                return ResourceManager.GetString("StatusUpdateQuestionAccessibilityYesLabel", resourceCulture);
            }
        }
        
        public static string StatusUpdateRetirementDeclarationLabel {
            get {
                return ResourceManager.GetString("StatusUpdateRetirementDeclarationLabel", resourceCulture);
            }
        }
        
        public static string StatusUpdateRetirementQuestionLabel {
            get {
                return ResourceManager.GetString("StatusUpdateRetirementQuestionLabel", resourceCulture);
            }
        }
        
        public static string StatusUpdateSickLeaveDeclarationLabel {
            get {
                return ResourceManager.GetString("StatusUpdateSickLeaveDeclarationLabel", resourceCulture);
            }
        }
        
        public static string StatusUpdateSickLeaveQuestionLabel {
            get {
                return ResourceManager.GetString("StatusUpdateSickLeaveQuestionLabel", resourceCulture);
            }
        }
        
        public static string StatusUpdateSummaryDisabilityDeclarationLabel {
            get {
                return ResourceManager.GetString("StatusUpdateSummaryDisabilityDeclarationLabel", resourceCulture);
            }
        }
        
        public static string StatusUpdateSummaryDisabilityNoStatementLabel {
            get {
                return ResourceManager.GetString("StatusUpdateSummaryDisabilityNoStatementLabel", resourceCulture);
            }
        }
        
        public static string StatusUpdateSummaryDisabilityYesStatementLabel {
            get {
                return ResourceManager.GetString("StatusUpdateSummaryDisabilityYesStatementLabel", resourceCulture);
            }
        }
        
        public static string StatusUpdateSummaryEditButtonLabel {
            get {
                return ResourceManager.GetString("StatusUpdateSummaryEditButtonLabel", resourceCulture);
            }
        }
        
        public static string StatusUpdateSummaryHideWorkPeriodText {
            get {
                return ResourceManager.GetString("StatusUpdateSummaryHideWorkPeriodText", resourceCulture);
            }
        }
        
        public static string StatusUpdateSummaryInternshipPeriodDeclarationLabel {
            get {
                return ResourceManager.GetString("StatusUpdateSummaryInternshipPeriodDeclarationLabel", resourceCulture);
            }
        }
        
        public static string StatusUpdateSummaryInternshipPeriodNoStatementLabel {
            get {
                return ResourceManager.GetString("StatusUpdateSummaryInternshipPeriodNoStatementLabel", resourceCulture);
            }
        }
        
        public static string StatusUpdateSummaryInternshipPeriodYesStatementLabel {
            get {
                return ResourceManager.GetString("StatusUpdateSummaryInternshipPeriodYesStatementLabel", resourceCulture);
            }
        }
        
        public static string StatusUpdateSummaryLookingForAJobDeclarationLabel {
            get {
                return ResourceManager.GetString("StatusUpdateSummaryLookingForAJobDeclarationLabel", resourceCulture);
            }
        }
        
        public static string StatusUpdateSummaryLookingForAJobNoStatementLabel {
            get {
                return ResourceManager.GetString("StatusUpdateSummaryLookingForAJobNoStatementLabel", resourceCulture);
            }
        }
        
        public static string StatusUpdateSummaryLookingForAJobYesStatementLabel {
            get {
                return ResourceManager.GetString("StatusUpdateSummaryLookingForAJobYesStatementLabel", resourceCulture);
            }
        }
        
        public static string StatusUpdateSummaryMaternityLeaveDeclarationLabel {
            get {
                return ResourceManager.GetString("StatusUpdateSummaryMaternityLeaveDeclarationLabel", resourceCulture);
            }
        }
        
        public static string StatusUpdateSummaryMaternityLeaveNoStatementLabel {
            get {
                return ResourceManager.GetString("StatusUpdateSummaryMaternityLeaveNoStatementLabel", resourceCulture);
            }
        }
        
        public static string StatusUpdateSummaryMaternityLeaveYesStatementLabel {
            get {
                return ResourceManager.GetString("StatusUpdateSummaryMaternityLeaveYesStatementLabel", resourceCulture);
            }
        }
        
        public static string StatusUpdateSummaryRetirementDeclarationLabel {
            get {
                return ResourceManager.GetString("StatusUpdateSummaryRetirementDeclarationLabel", resourceCulture);
            }
        }
        
        public static string StatusUpdateSummaryRetirementNoStatementLabel {
            get {
                return ResourceManager.GetString("StatusUpdateSummaryRetirementNoStatementLabel", resourceCulture);
            }
        }
        
        public static string StatusUpdateSummaryRetirementYesStatementLabel {
            get {
                return ResourceManager.GetString("StatusUpdateSummaryRetirementYesStatementLabel", resourceCulture);
            }
        }
        
        public static string StatusUpdateSummaryShowWorkPeriodText {
            get {
                return ResourceManager.GetString("StatusUpdateSummaryShowWorkPeriodText", resourceCulture);
            }
        }
        
        public static string StatusUpdateSummarySickLeaveDeclarationLabel {
            get {
                return ResourceManager.GetString("StatusUpdateSummarySickLeaveDeclarationLabel", resourceCulture);
            }
        }
        
        public static string StatusUpdateSummarySickLeaveNoStatementLabel {
            get {
                return ResourceManager.GetString("StatusUpdateSummarySickLeaveNoStatementLabel", resourceCulture);
            }
        }
        
        public static string StatusUpdateSummarySickLeaveYesStatementLabel {
            get {
                return ResourceManager.GetString("StatusUpdateSummarySickLeaveYesStatementLabel", resourceCulture);
            }
        }
        
        public static string StatusUpdateSummarySubTitle {
            get {
                return ResourceManager.GetString("StatusUpdateSummarySubTitle", resourceCulture);
            }
        }
        
        public static string StatusUpdateSummarySubTitleDeclared {
            get {
                return ResourceManager.GetString("StatusUpdateSummarySubTitleDeclared", resourceCulture);
            }
        }
        
        public static string StatusUpdateSummarySubTitlePeriod {
            get {
                return ResourceManager.GetString("StatusUpdateSummarySubTitlePeriod", resourceCulture);
            }
        }
        
        public static string StatusUpdateSummaryTitle {
            get {
                return ResourceManager.GetString("StatusUpdateSummaryTitle", resourceCulture);
            }
        }
        
        public static string StatusUpdateSummaryValidationButtonLabel {
            get {
                return ResourceManager.GetString("StatusUpdateSummaryValidationButtonLabel", resourceCulture);
            }
        }
        
        public static string StatusUpdateSummaryWorkedDeclarationWithoutSalaryLabel {
            get {
                return ResourceManager.GetString("StatusUpdateSummaryWorkedDeclarationWithoutSalaryLabel", resourceCulture);
            }
        }
        
        public static string StatusUpdateSummaryWorkedDeclarationWithSalaryLabel {
            get {
                return ResourceManager.GetString("StatusUpdateSummaryWorkedDeclarationWithSalaryLabel", resourceCulture);
            }
        }
        
        public static string StatusUpdateSummaryWorkedNoStatementLabel {
            get {
                return ResourceManager.GetString("StatusUpdateSummaryWorkedNoStatementLabel", resourceCulture);
            }
        }
        
        public static string StatusUpdateSummaryISNoStatementLabel {
            get {
                return ResourceManager.GetString("StatusUpdateSummaryISNoStatementLabel", resourceCulture);
            }
        }
        
        public static string StatusUpdateSummaryWorkedPeriodicalyDeclarationLabel {
            get {
                return ResourceManager.GetString("StatusUpdateSummaryWorkedPeriodicalyDeclarationLabel", resourceCulture);
            }
        }
        
        public static string StatusUpdateSummaryWorkedYes_RG_StatementLabel {
            get {
                return ResourceManager.GetString("StatusUpdateSummaryWorkedYes_RG_StatementLabel", resourceCulture);
            }
        }
        
        public static string StatusUpdateSummaryWorkedYes_IS_StatementLabel {
            get {
                return ResourceManager.GetString("StatusUpdateSummaryWorkedYes_IS_StatementLabel", resourceCulture);
            }
        }
        
        public static string StatusUpdateTimePeriodDetailEndDateQuestionLabel {
            get {
                return ResourceManager.GetString("StatusUpdateTimePeriodDetailEndDateQuestionLabel", resourceCulture);
            }
        }
        
        public static string StatusUpdateTimePeriodDetailErrorEndDateMessage {
            get {
                return ResourceManager.GetString("StatusUpdateTimePeriodDetailErrorEndDateMessage", resourceCulture);
            }
        }
        
        public static string StatusUpdateTimePeriodDetailErrorStartDateMessage {
            get {
                return ResourceManager.GetString("StatusUpdateTimePeriodDetailErrorStartDateMessage", resourceCulture);
            }
        }
        
        public static string StatusUpdateTimePeriodDetailStartDateQuestionLabel {
            get {
                return ResourceManager.GetString("StatusUpdateTimePeriodDetailStartDateQuestionLabel", resourceCulture);
            }
        }
        
        public static string StatusUpdateTimePeriodDetailTitle {
            get {
                return ResourceManager.GetString("StatusUpdateTimePeriodDetailTitle", resourceCulture);
            }
        }
        
        public static string StatusUpdateTitle {
            get {
                return ResourceManager.GetString("StatusUpdateTitle", resourceCulture);
            }
        }
        
        public static string StatusUpdateTrainingQuestionLabel {
            get {
                return ResourceManager.GetString("StatusUpdateTrainingQuestionLabel", resourceCulture);
            }
        }
        
        public static string StatusUpdateUploadAttachmentLabelForAttachmentCHG {
            get {
                return ResourceManager.GetString("StatusUpdateUploadAttachmentLabelForAttachmentCHG", resourceCulture);
            }
        }
        
        public static string StatusUpdateUploadAttachmentLabelForAttachmentFST {
            get {
                return ResourceManager.GetString("StatusUpdateUploadAttachmentLabelForAttachmentFST", resourceCulture);
            }
        }
        
        public static string StatusUpdateUploadAttachmentLabelForAttachmentINV {
            get {
                return ResourceManager.GetString("StatusUpdateUploadAttachmentLabelForAttachmentINV", resourceCulture);
            }
        }
        
        public static string StatusUpdateUploadAttachmentLabelForAttachmentMAT {
            get {
                return ResourceManager.GetString("StatusUpdateUploadAttachmentLabelForAttachmentMAT", resourceCulture);
            }
        }
        
        public static string StatusUpdateUploadAttachmentLabelForAttachmentPAY {
            get {
                return ResourceManager.GetString("StatusUpdateUploadAttachmentLabelForAttachmentPAY", resourceCulture);
            }
        }
        
        public static string StatusUpdateUploadAttachmentLabelForAttachmentRET {
            get {
                return ResourceManager.GetString("StatusUpdateUploadAttachmentLabelForAttachmentRET", resourceCulture);
            }
        }
        
        public static string StatusUpdateUploadAttachmentLabelForAttachmentSTA {
            get {
                return ResourceManager.GetString("StatusUpdateUploadAttachmentLabelForAttachmentSTA", resourceCulture);
            }
        }
        
        public static string StatusUpdateUploadAttachmentTitle {
            get {
                return ResourceManager.GetString("StatusUpdateUploadAttachmentTitle", resourceCulture);
            }
        }
        
        public static string StatusUpdateValidationButtonLabel {
            get {
                return ResourceManager.GetString("StatusUpdateValidationButtonLabel", resourceCulture);
            }
        }
        
        public static string StatusUpdateValidationErrosCancelButtonLabel {
            get {
                return ResourceManager.GetString("StatusUpdateValidationErrosCancelButtonLabel", resourceCulture);
            }
        }
        
        public static string StatusUpdateValidationErrosEditButtonLabel {
            get {
                return ResourceManager.GetString("StatusUpdateValidationErrosEditButtonLabel", resourceCulture);
            }
        }
        
        public static string StatusUpdateValidationErrosMessage {
            get {
                return ResourceManager.GetString("StatusUpdateValidationErrosMessage", resourceCulture);
            }
        }
        
        public static string StatusUpdateValidationErrosTitle {
            get {
                return ResourceManager.GetString("StatusUpdateValidationErrosTitle", resourceCulture);
            }
        }
        
        public static string StatusUpdateWorkDetailErrorHoursFormatMessage {
            get {
                return ResourceManager.GetString("StatusUpdateWorkDetailErrorHoursFormatMessage", resourceCulture);
            }
        }
        
        public static string StatusUpdateWorkDetailErrorHoursMaxValueMessage {
            get {
                return ResourceManager.GetString("StatusUpdateWorkDetailErrorHoursMaxValueMessage", resourceCulture);
            }
        }
        
        public static string StatusUpdateWorkDetailErrorSalaryMessage {
            get {
                return ResourceManager.GetString("StatusUpdateWorkDetailErrorSalaryMessage", resourceCulture);
            }
        }
        
        public static string StatusUpdateWorkDetailHoursPlaceHolder {
            get {
                return ResourceManager.GetString("StatusUpdateWorkDetailHoursPlaceHolder", resourceCulture);
            }
        }
        
        public static string StatusUpdateWorkDetailHoursPlaceHolderAccessibility {
            get {
                return ResourceManager.GetString("StatusUpdateWorkDetailHoursPlaceHolderAccessibility", resourceCulture);
            }
        }
        
        public static string StatusUpdateWorkDetailHoursQuestionLabel {
            get {
                return ResourceManager.GetString("StatusUpdateWorkDetailHoursQuestionLabel", resourceCulture);
            }
        }
        
        public static string StatusUpdateWorkDetailSalaryPlaceHolder {
            get {
                return ResourceManager.GetString("StatusUpdateWorkDetailSalaryPlaceHolder", resourceCulture);
            }
        }
        
        public static string StatusUpdateWorkDetailSalaryPlaceHolderAccessibility {
            get {
                return ResourceManager.GetString("StatusUpdateWorkDetailSalaryPlaceHolderAccessibility", resourceCulture);
            }
        }
        
        public static string StatusUpdateWorkDetailSalaryQuestionLabel {
            get {
                return ResourceManager.GetString("StatusUpdateWorkDetailSalaryQuestionLabel", resourceCulture);
            }
        }
        
        public static string StatusUpdateWorkDetailTitle {
            get {
                return ResourceManager.GetString("StatusUpdateWorkDetailTitle", resourceCulture);
            }
        }
        
        public static string StatusUpdateWorkedDeclarationWithoutSalaryLabel {
            get {
                return ResourceManager.GetString("StatusUpdateWorkedDeclarationWithoutSalaryLabel", resourceCulture);
            }
        }
        
        public static string StatusUpdateWorkedDeclarationWithSalaryLabel {
            get {
                return ResourceManager.GetString("StatusUpdateWorkedDeclarationWithSalaryLabel", resourceCulture);
            }
        }
        
        public static string StatusUpdateWorkedPeriodicalyDeclarationLabel {
            get {
                return ResourceManager.GetString("StatusUpdateWorkedPeriodicalyDeclarationLabel", resourceCulture);
            }
        }
        
        public static string StatusUpdateWorkedPeriodicalyQuestionLabel {
            get {
                return ResourceManager.GetString("StatusUpdateWorkedPeriodicalyQuestionLabel", resourceCulture);
            }
        }
        
        public static string StatusUpdateWorkedQuestionLabel {
            get {
                return ResourceManager.GetString("StatusUpdateWorkedQuestionLabel", resourceCulture);
            }
        }
        
        public static string StatusUpdateWorkedQuestionSubLabel {
            get {
                return ResourceManager.GetString("StatusUpdateWorkedQuestionSubLabel", resourceCulture);
            }
        }
        
        public static string StatusUpdateWorkPeriodCachetsErrorMessage {
            get {
                return ResourceManager.GetString("StatusUpdateWorkPeriodCachetsErrorMessage", resourceCulture);
            }
        }
        
        public static string StatusUpdateWorkPeriodEmployerErrorFormatMessage {
            get {
                return ResourceManager.GetString("StatusUpdateWorkPeriodEmployerErrorFormatMessage", resourceCulture);
            }
        }
        
        public static string StatusUpdateWorkPeriodEmployerErrorMessage {
            get {
                return ResourceManager.GetString("StatusUpdateWorkPeriodEmployerErrorMessage", resourceCulture);
            }
        }
        
        public static string StatusUpdateWorkPeriodEndDateErrorMessage {
            get {
                return ResourceManager.GetString("StatusUpdateWorkPeriodEndDateErrorMessage", resourceCulture);
            }
        }
        
        public static string StatusUpdateWorkPeriodHoursErrorMessage {
            get {
                return ResourceManager.GetString("StatusUpdateWorkPeriodHoursErrorMessage", resourceCulture);
            }
        }
        
        public static string StatusUpdateWorkPeriodHoursWrongFormatErrorMessage {
            get {
                return ResourceManager.GetString("StatusUpdateWorkPeriodHoursWrongFormatErrorMessage", resourceCulture);
            }
        }
        
        public static string StatusUpdateWorkPeriodMissingHoursOrCachetsErrorMessage {
            get {
                return ResourceManager.GetString("StatusUpdateWorkPeriodMissingHoursOrCachetsErrorMessage", resourceCulture);
            }
        }
        
        public static string StatusUpdateWorkPeriodSalaryErrorMessage {
            get {
                return ResourceManager.GetString("StatusUpdateWorkPeriodSalaryErrorMessage", resourceCulture);
            }
        }
        
        public static string StatusUpdateWorkPeriodStartDateErrorMessage {
            get {
                return ResourceManager.GetString("StatusUpdateWorkPeriodStartDateErrorMessage", resourceCulture);
            }
        }
        
        public static string SummaryPdfDeclarationTitle {
            get {
                return ResourceManager.GetString("SummaryPdfDeclarationTitle", resourceCulture);
            }
        }
        
        public static string SummaryPdfDocumentHeader {
            get {
                return ResourceManager.GetString("SummaryPdfDocumentHeader", resourceCulture);
            }
        }
        
        public static string SummaryPdfDocumentTitle {
            get {
                return ResourceManager.GetString("SummaryPdfDocumentTitle", resourceCulture);
            }
        }
        
        public static string SummaryPdfUserIdText {
            get {
                return ResourceManager.GetString("SummaryPdfUserIdText", resourceCulture);
            }
        }
        
        public static string TipsTitle {
            get {
                return ResourceManager.GetString("TipsTitle", resourceCulture);
            }
        }
        
        public static string UnmanagedUsersDefaultMessage {
            get {
                return ResourceManager.GetString("UnmanagedUsersDefaultMessage", resourceCulture);
            }
        }
        
        public static string UnmanagedUsersMessageForBadlyLogged {
            get {
                return ResourceManager.GetString("UnmanagedUsersMessageForBadlyLogged", resourceCulture);
            }
        }
        
        public static string UnmanagedUsersMessageForBadlyLoggedDE_InTransfer {
            get {
                return ResourceManager.GetString("UnmanagedUsersMessageForBadlyLoggedDE_InTransfer", resourceCulture);
            }
        }
        
        public static string UnmanagedUsersMessageForRemoved {
            get {
                return ResourceManager.GetString("UnmanagedUsersMessageForRemoved", resourceCulture);
            }
        }
        
        public static string UnmanagedUsersMessageForRemovedNoDate {
            get {
                return ResourceManager.GetString("UnmanagedUsersMessageForRemovedNoDate", resourceCulture);
            }
        }
        
        public static string UnmanagedUsersMessageForRemovedWithDraftNotSent {
            get {
                return ResourceManager.GetString("UnmanagedUsersMessageForRemovedWithDraftNotSent", resourceCulture);
            }
        }
        
        public static string UnmanagedUsersMessageForRemovedWithDraftSent {
            get {
                return ResourceManager.GetString("UnmanagedUsersMessageForRemovedWithDraftSent", resourceCulture);
            }
        }
        
        public static string UnmanagedUserTypeTitle {
            get {
                return ResourceManager.GetString("UnmanagedUserTypeTitle", resourceCulture);
            }
        }
        
        public static string UnmanagedUserTypeWebSiteButton {
            get {
                return ResourceManager.GetString("UnmanagedUserTypeWebSiteButton", resourceCulture);
            }
        }
        
        public static string UnmanagedUserTypeWebSiteButtonAccessible {
            get {
                return ResourceManager.GetString("UnmanagedUserTypeWebSiteButtonAccessible", resourceCulture);
            }
        }
        
        public static string UploadAbordSelectionFilePopupCancelButton {
            get {
                return ResourceManager.GetString("UploadAbordSelectionFilePopupCancelButton", resourceCulture);
            }
        }
        
        public static string UploadAbordSelectionFilePopupMessage {
            get {
                return ResourceManager.GetString("UploadAbordSelectionFilePopupMessage", resourceCulture);
            }
        }
        
        public static string UploadAbordSelectionFilePopupOkButton {
            get {
                return ResourceManager.GetString("UploadAbordSelectionFilePopupOkButton", resourceCulture);
            }
        }
        
        public static string UploadAbordSelectionFilePopupTitle {
            get {
                return ResourceManager.GetString("UploadAbordSelectionFilePopupTitle", resourceCulture);
            }
        }
        
        public static string UploadAllocationRequestDocTypeCancelButton {
            get {
                return ResourceManager.GetString("UploadAllocationRequestDocTypeCancelButton", resourceCulture);
            }
        }
        
        public static string UploadAllocationRequestDocTypeDocTypeFieldMandatoryErrorMessage {
            get {
                return ResourceManager.GetString("UploadAllocationRequestDocTypeDocTypeFieldMandatoryErrorMessage", resourceCulture);
            }
        }
        
        public static string UploadAllocationRequestDocTypeNextButton {
            get {
                return ResourceManager.GetString("UploadAllocationRequestDocTypeNextButton", resourceCulture);
            }
        }
        
        public static string UploadAllocationRequestDocTypeSubTitle {
            get {
                return ResourceManager.GetString("UploadAllocationRequestDocTypeSubTitle", resourceCulture);
            }
        }
        
        public static string UploadAllocationRequestDocTypeTitle {
            get {
                return ResourceManager.GetString("UploadAllocationRequestDocTypeTitle", resourceCulture);
            }
        }
        
        public static string UploadAllocationRequestDocTypeTypeDocumentPlaceholder {
            get {
                return ResourceManager.GetString("UploadAllocationRequestDocTypeTypeDocumentPlaceholder", resourceCulture);
            }
        }
        
        public static string UploadAllocationRequestDocTypeTypeField {
            get {
                return ResourceManager.GetString("UploadAllocationRequestDocTypeTypeField", resourceCulture);
            }
        }
        
        public static string UploadAllocationRequestDocTypeTypeFieldPageTitle {
            get {
                return ResourceManager.GetString("UploadAllocationRequestDocTypeTypeFieldPageTitle", resourceCulture);
            }
        }
        
        public static string UploadArchivedListNoResultLabel {
            get {
                return ResourceManager.GetString("UploadArchivedListNoResultLabel", resourceCulture);
            }
        }
        
        public static string UploadCameraNotAvailableErrorPopupButton {
            get {
                return ResourceManager.GetString("UploadCameraNotAvailableErrorPopupButton", resourceCulture);
            }
        }
        
        public static string UploadCameraNotAvailableErrorPopupMessage {
            get {
                return ResourceManager.GetString("UploadCameraNotAvailableErrorPopupMessage", resourceCulture);
            }
        }
        
        public static string UploadCameraNotAvailableErrorPopupTitle {
            get {
                return ResourceManager.GetString("UploadCameraNotAvailableErrorPopupTitle", resourceCulture);
            }
        }
    }
}
