namespace prinevio.Sources.Res
{
    public partial class AppResources {
        
        public static string OnboardingPageMailDescription {
            get {
                return ResourceManager.GetString("OnboardingPageMailDescription", resourceCulture);
            }
        }
        
        public static string OnboardingPageMailTitle {
            get {
                return ResourceManager.GetString("OnboardingPageMailTitle", resourceCulture);
            }
        }
        
        public static string OnboardingPageStatusChangeDescription {
            get {
                return ResourceManager.GetString("OnboardingPageStatusChangeDescription", resourceCulture);
            }
        }
        
        public static string OnboardingPageStatusChangeTitle {
            get {
                return ResourceManager.GetString("OnboardingPageStatusChangeTitle", resourceCulture);
            }
        }
        
        public static string OnboardingPageStatusUpdateDescription {
            get {
                return ResourceManager.GetString("OnboardingPageStatusUpdateDescription", resourceCulture);
            }
        }
        
        public static string OnboardingPageStatusUpdateTitle {
            get {
                return ResourceManager.GetString("OnboardingPageStatusUpdateTitle", resourceCulture);
            }
        }
        
        public static string OnboardingPageUploadDescription {
            get {
                return ResourceManager.GetString("OnboardingPageUploadDescription", resourceCulture);
            }
        }
        
        public static string OnboardingPageUploadTitle {
            get {
                return ResourceManager.GetString("OnboardingPageUploadTitle", resourceCulture);
            }
        }
        
        public static string OnboardingPreviousButtonAccessibilityName {
            get {
                return ResourceManager.GetString("OnboardingPreviousButtonAccessibilityName", resourceCulture);
            }
        }
        
        public static string OnboardingUpdateFooterButtonTitle {
            get {
                return ResourceManager.GetString("OnboardingUpdateFooterButtonTitle", resourceCulture);
            }
        }
        
        public static string OnboardingUpdatePage1Title {
            get {
                return ResourceManager.GetString("OnboardingUpdatePage1Title", resourceCulture);
            }
        }
        
        public static string OnboardingUpdateAppointmentsDescription {
            get {
                return ResourceManager.GetString("OnboardingUpdateAppointmentsDescription", resourceCulture);
            }
        }
        
        public static string ValterenAuthenticationErrorDueToDateErrorPopupMessage {
            get {
                return ResourceManager.GetString("ValterenAuthenticationErrorDueToDateErrorPopupMessage", resourceCulture);
            }
        }
        
        public static string ValterenAuthenticationErrorPopupMessage {
            get {
                return ResourceManager.GetString("ValterenAuthenticationErrorPopupMessage", resourceCulture);
            }
        }
        
        public static string ValterenAuthentificationByFaceIdMessage {
            get {
                return ResourceManager.GetString("ValterenAuthentificationByFaceIdMessage", resourceCulture);
            }
        }
        
        public static string ValterenAuthentificationByFingerprintMessage {
            get {
                return ResourceManager.GetString("ValterenAuthentificationByFingerprintMessage", resourceCulture);
            }
        }
        
        public static string ValterenAuthentificationByPinCodeMessage {
            get {
                return ResourceManager.GetString("ValterenAuthentificationByPinCodeMessage", resourceCulture);
            }
        }
        
        public static string ValterenAuthentificationByTouchIdMessage {
            get {
                return ResourceManager.GetString("ValterenAuthentificationByTouchIdMessage", resourceCulture);
            }
        }
        
        public static string ValterenDisconnectionLoading {
            get {
                return ResourceManager.GetString("ValterenDisconnectionLoading", resourceCulture);
            }
        }
        
        public static string ValterenLockSessionLoading {
            get {
                return ResourceManager.GetString("ValterenLockSessionLoading", resourceCulture);
            }
        }
        
        public static string ValterenErrorPopupPositiveButton {
            get {
                return ResourceManager.GetString("ValterenErrorPopupPositiveButton", resourceCulture);
            }
        }
        
        public static string ValterenErrorPopupTitle {
            get {
                return ResourceManager.GetString("ValterenErrorPopupTitle", resourceCulture);
            }
        }
        
        public static string ValterenLoadingMessage {
            get {
                return ResourceManager.GetString("ValterenLoadingMessage", resourceCulture);
            }
        }
        
        public static string PermissionGPSAgencyExplainMessage {
            get {
                return ResourceManager.GetString("PermissionGPSAgencyExplainMessage", resourceCulture);
            }
        }
        
        public static string PermissionGPSAgencyExplainTitle {
            get {
                return ResourceManager.GetString("PermissionGPSAgencyExplainTitle", resourceCulture);
            }
        }
        
        public static string PinCodeCancelButton {
            get {
                return ResourceManager.GetString("PinCodeCancelButton", resourceCulture);
            }
        }
        
        public static string PinCodeClearButtonAccessibility {
            get {
                return ResourceManager.GetString("PinCodeClearButtonAccessibility", resourceCulture);
            }
        }
        
        public static string PinCodeConfirmCreateErrorNotMatchingCode {
            get {
                return ResourceManager.GetString("PinCodeConfirmCreateErrorNotMatchingCode", resourceCulture);
            }
        }
        
        public static string PinCodeConfirmCreateTitle {
            get {
                return ResourceManager.GetString("PinCodeConfirmCreateTitle", resourceCulture);
            }
        }
        
        public static string PinCodeConfirmModifyTitle {
            get {
                return ResourceManager.GetString("PinCodeConfirmModifyTitle", resourceCulture);
            }
        }
        
        public static string PinCodeCreateCancelPopupCancelButton {
            get {
                return ResourceManager.GetString("PinCodeCreateCancelPopupCancelButton", resourceCulture);
            }
        }
        
        public static string PinCodeCreateCancelPopupMessage {
            get {
                return ResourceManager.GetString("PinCodeCreateCancelPopupMessage", resourceCulture);
            }
        }
        
        public static string PinCodeCreateCancelPopupOkButton {
            get {
                return ResourceManager.GetString("PinCodeCreateCancelPopupOkButton", resourceCulture);
            }
        }
        
        public static string PinCodeCreateCancelPopupTitle {
            get {
                return ResourceManager.GetString("PinCodeCreateCancelPopupTitle", resourceCulture);
            }
        }
        
        public static string PinCodeCreateTitle {
            get {
                return ResourceManager.GetString("PinCodeCreateTitle", resourceCulture);
            }
        }
        
        public static string PinCodeCreateWarningBirthdateSelected {
            get {
                return ResourceManager.GetString("PinCodeCreateWarningBirthdateSelected", resourceCulture);
            }
        }
        
        public static string PinCodeCreateWarningDateRisky {
            get {
                return ResourceManager.GetString("PinCodeCreateWarningDateRisky", resourceCulture);
            }
        }
        
        public static string PinCodeCreateWarningWeakCode {
            get {
                return ResourceManager.GetString("PinCodeCreateWarningWeakCode", resourceCulture);
            }
        }
        
        public static string PinCodeFieldAccessibility {
            get {
                return ResourceManager.GetString("PinCodeFieldAccessibility", resourceCulture);
            }
        }
        
        public static string PinCodeFieldAccessibilityValueLabels {
            get {
                return ResourceManager.GetString("PinCodeFieldAccessibilityValueLabels", resourceCulture);
            }
        }
        
        public static string PinCodeModifyTitle {
            get {
                return ResourceManager.GetString("PinCodeModifyTitle", resourceCulture);
            }
        }
        
        public static string PinCodeOkButton {
            get {
                return ResourceManager.GetString("PinCodeOkButton", resourceCulture);
            }
        }
        
        public static string PinCodeVerifyErrorCode {
            get {
                return ResourceManager.GetString("PinCodeVerifyErrorCode", resourceCulture);
            }
        }
        
        public static string PinCodeVerifyForgottenCodeButton {
            get {
                return ResourceManager.GetString("PinCodeVerifyForgottenCodeButton", resourceCulture);
            }
        }
        
        public static string PinCodeVerifyForgottenCodePopupCancelButton {
            get {
                return ResourceManager.GetString("PinCodeVerifyForgottenCodePopupCancelButton", resourceCulture);
            }
        }
        
        public static string PinCodeVerifyForgottenCodePopupMessage {
            get {
                return ResourceManager.GetString("PinCodeVerifyForgottenCodePopupMessage", resourceCulture);
            }
        }
        
        public static string PinCodeVerifyForgottenCodePopupOkButton {
            get {
                return ResourceManager.GetString("PinCodeVerifyForgottenCodePopupOkButton", resourceCulture);
            }
        }
        
        public static string PinCodeVerifyForgottenCodePopupTitle {
            get {
                return ResourceManager.GetString("PinCodeVerifyForgottenCodePopupTitle", resourceCulture);
            }
        }
        
        public static string PinCodeVerifyTitle {
            get {
                return ResourceManager.GetString("PinCodeVerifyTitle", resourceCulture);
            }
        }
        
        public static string PinCodeVerifyToModifyTitle {
            get {
                return ResourceManager.GetString("PinCodeVerifyToModifyTitle", resourceCulture);
            }
        }
        
        public static string ConnexionLoginRequiredMessage {
            get {
                return ResourceManager.GetString("ConnexionLoginRequiredMessage", resourceCulture);
            }
        }
        
        public static string PopupHelpConnexionCloseButton {
            get {
                return ResourceManager.GetString("PopupHelpConnexionCloseButton", resourceCulture);
            }
        }
        
        public static string PopupHelpConnexionMessage {
            get {
                return ResourceManager.GetString("PopupHelpConnexionMessage", resourceCulture);
            }
        }
        
        public static string PopupHelpConnexionTitle {
            get {
                return ResourceManager.GetString("PopupHelpConnexionTitle", resourceCulture);
            }
        }
        
        public static string PopupHelpConnexionWebsiteButton {
            get {
                return ResourceManager.GetString("PopupHelpConnexionWebsiteButton", resourceCulture);
            }
        }
        
        public static string PopupHelpStatusUpdateDetailButton {
            get {
                return ResourceManager.GetString("PopupHelpStatusUpdateDetailButton", resourceCulture);
            }
        }
        
        public static string PopupHelpStatusUpdateDisabilityQuestionLabel {
            get {
                return ResourceManager.GetString("PopupHelpStatusUpdateDisabilityQuestionLabel", resourceCulture);
            }
        }
        
        public static string PopupHelpStatusUpdateDisabilityQuestionTitle {
            get {
                return ResourceManager.GetString("PopupHelpStatusUpdateDisabilityQuestionTitle", resourceCulture);
            }
        }
        
        public static string PopupHelpStatusUpdateInternshipPeriodQuestionLabel {
            get {
                return ResourceManager.GetString("PopupHelpStatusUpdateInternshipPeriodQuestionLabel", resourceCulture);
            }
        }
        
        public static string PopupHelpStatusUpdateInternshipPeriodQuestionTitle {
            get {
                return ResourceManager.GetString("PopupHelpStatusUpdateInternshipPeriodQuestionTitle", resourceCulture);
            }
        }
        
        public static string PopupHelpStatusUpdateLookingForAJobQuestionLabel {
            get {
                return ResourceManager.GetString("PopupHelpStatusUpdateLookingForAJobQuestionLabel", resourceCulture);
            }
        }
        
        public static string PopupHelpStatusUpdateLookingForAJobQuestionTitle {
            get {
                return ResourceManager.GetString("PopupHelpStatusUpdateLookingForAJobQuestionTitle", resourceCulture);
            }
        }
        
        public static string PopupHelpStatusUpdateMaternityLeaveQuestionLabel {
            get {
                return ResourceManager.GetString("PopupHelpStatusUpdateMaternityLeaveQuestionLabel", resourceCulture);
            }
        }
        
        public static string PopupHelpStatusUpdateMaternityLeaveQuestionTitle {
            get {
                return ResourceManager.GetString("PopupHelpStatusUpdateMaternityLeaveQuestionTitle", resourceCulture);
            }
        }
        
        public static string PopupHelpStatusUpdateRetirementQuestionLabel {
            get {
                return ResourceManager.GetString("PopupHelpStatusUpdateRetirementQuestionLabel", resourceCulture);
            }
        }
        
        public static string PopupHelpStatusUpdateRetirementQuestionTitle {
            get {
                return ResourceManager.GetString("PopupHelpStatusUpdateRetirementQuestionTitle", resourceCulture);
            }
        }
        
        public static string PopupHelpStatusUpdateSickLeaveQuestionLabel {
            get {
                return ResourceManager.GetString("PopupHelpStatusUpdateSickLeaveQuestionLabel", resourceCulture);
            }
        }
        
        public static string PopupHelpStatusUpdateSickLeaveQuestionTitle {
            get {
                return ResourceManager.GetString("PopupHelpStatusUpdateSickLeaveQuestionTitle", resourceCulture);
            }
        }
        
        public static string PopupHelpStatusUpdateWorkedPeriodicalyQuestionLabel {
            get {
                return ResourceManager.GetString("PopupHelpStatusUpdateWorkedPeriodicalyQuestionLabel", resourceCulture);
            }
        }
        
        public static string PopupHelpStatusUpdateWorkedPeriodicalyQuestionTitle {
            get {
                return ResourceManager.GetString("PopupHelpStatusUpdateWorkedPeriodicalyQuestionTitle", resourceCulture);
            }
        }
        
        public static string PopupHelpStatusUpdateWorkedQuestionLabel {
            get {
                return ResourceManager.GetString("PopupHelpStatusUpdateWorkedQuestionLabel", resourceCulture);
            }
        }
        
        public static string PopupHelpStatusUpdateWorkedQuestionTitle {
            get {
                return ResourceManager.GetString("PopupHelpStatusUpdateWorkedQuestionTitle", resourceCulture);
            }
        }
        
        public static string PopupLogOutButtonCancelLabel {
            get {
                return ResourceManager.GetString("PopupLogOutButtonCancelLabel", resourceCulture);
            }
        }
        
        public static string PopupLogOutButtonOkLabel {
            get {
                return ResourceManager.GetString("PopupLogOutButtonOkLabel", resourceCulture);
            }
        }
        
        public static string PopupLogOutMessage {
            get {
                return ResourceManager.GetString("PopupLogOutMessage", resourceCulture);
            }
        }
        
        public static string PopupLogOutTitle {
            get {
                return ResourceManager.GetString("PopupLogOutTitle", resourceCulture);
            }
        }
        
        public static string PopupStatusUpdateAuthentificationErrorButton {
            get {
                return ResourceManager.GetString("PopupStatusUpdateAuthentificationErrorButton", resourceCulture);
            }
        }
        
        public static string PopupStatusUpdateAuthentificationErrorMessage {
            get {
                return ResourceManager.GetString("PopupStatusUpdateAuthentificationErrorMessage", resourceCulture);
            }
        }
        
        public static string PopupStatusUpdateAuthentificationErrorTitle {
            get {
                return ResourceManager.GetString("PopupStatusUpdateAuthentificationErrorTitle", resourceCulture);
            }
        }
        
        public static string PopupStatusUpdateClearFieldCancelButton {
            get {
                return ResourceManager.GetString("PopupStatusUpdateClearFieldCancelButton", resourceCulture);
            }
        }
        
        public static string PopupStatusUpdateClearFieldMessage {
            get {
                return ResourceManager.GetString("PopupStatusUpdateClearFieldMessage", resourceCulture);
            }
        }
        
        public static string PopupStatusUpdateClearFieldOkButton {
            get {
                return ResourceManager.GetString("PopupStatusUpdateClearFieldOkButton", resourceCulture);
            }
        }
        
        public static string PopupStatusUpdateClearFieldTitle {
            get {
                return ResourceManager.GetString("PopupStatusUpdateClearFieldTitle", resourceCulture);
            }
        }
        
        public static string PopupStatusUpdateCloseHomeButton {
            get {
                return ResourceManager.GetString("PopupStatusUpdateCloseHomeButton", resourceCulture);
            }
        }
        
        public static string PopupStatusUpdateCloseMessage {
            get {
                return ResourceManager.GetString("PopupStatusUpdateCloseMessage", resourceCulture);
            }
        }
        
        public static string PopupStatusUpdateCloseTitle {
            get {
                return ResourceManager.GetString("PopupStatusUpdateCloseTitle", resourceCulture);
            }
        }
        
        public static string PopupStatusUpdateDetailStopProcessCancelButton {
            get {
                return ResourceManager.GetString("PopupStatusUpdateDetailStopProcessCancelButton", resourceCulture);
            }
        }
        
        public static string PopupStatusUpdateDetailStopProcessMessage {
            get {
                return ResourceManager.GetString("PopupStatusUpdateDetailStopProcessMessage", resourceCulture);
            }
        }
        
        public static string PopupStatusUpdateDetailStopProcessOkButton {
            get {
                return ResourceManager.GetString("PopupStatusUpdateDetailStopProcessOkButton", resourceCulture);
            }
        }
        
        public static string PopupStatusUpdateDetailStopProcessTitle {
            get {
                return ResourceManager.GetString("PopupStatusUpdateDetailStopProcessTitle", resourceCulture);
            }
        }
        
        public static string PopupStatusUpdateDoneHomeButton {
            get {
                return ResourceManager.GetString("PopupStatusUpdateDoneHomeButton", resourceCulture);
            }
        }
        
        public static string PopupStatusUpdateDoneMessage {
            get {
                return ResourceManager.GetString("PopupStatusUpdateDoneMessage", resourceCulture);
            }
        }
        
        public static string PopupStatusUpdateDoneTitle {
            get {
                return ResourceManager.GetString("PopupStatusUpdateDoneTitle", resourceCulture);
            }
        }
        
        public static string PopupStatusUpdateImpossibleHomeButton {
            get {
                return ResourceManager.GetString("PopupStatusUpdateImpossibleHomeButton", resourceCulture);
            }
        }
        
        public static string PopupStatusUpdateImpossibleMessage {
            get {
                return ResourceManager.GetString("PopupStatusUpdateImpossibleMessage", resourceCulture);
            }
        }
        
        public static string PopupStatusUpdateImpossibleTitle {
            get {
                return ResourceManager.GetString("PopupStatusUpdateImpossibleTitle", resourceCulture);
            }
        }
        
        public static string PopupStatusUpdateISDeleteConfirmationButtonCancel {
            get {
                return ResourceManager.GetString("PopupStatusUpdateISDeleteConfirmationButtonCancel", resourceCulture);
            }
        }
        
        public static string PopupStatusUpdateISDeleteConfirmationButtonOk {
            get {
                return ResourceManager.GetString("PopupStatusUpdateISDeleteConfirmationButtonOk", resourceCulture);
            }
        }
        
        public static string PopupStatusUpdateISDeleteConfirmationMessage {
            get {
                return ResourceManager.GetString("PopupStatusUpdateISDeleteConfirmationMessage", resourceCulture);
            }
        }
        
        public static string PopupStatusUpdateISDeleteConfirmationTitle {
            get {
                return ResourceManager.GetString("PopupStatusUpdateISDeleteConfirmationTitle", resourceCulture);
            }
        }
        
        public static string PopupStatusUpdateISMaxPeriodButtonOk {
            get {
                return ResourceManager.GetString("PopupStatusUpdateISMaxPeriodButtonOk", resourceCulture);
            }
        }
        
        public static string PopupStatusUpdateISMaxPeriodMessage {
            get {
                return ResourceManager.GetString("PopupStatusUpdateISMaxPeriodMessage", resourceCulture);
            }
        }
        
        public static string PopupStatusUpdateISMaxPeriodTitle {
            get {
                return ResourceManager.GetString("PopupStatusUpdateISMaxPeriodTitle", resourceCulture);
            }
        }
        
        public static string PopupStatusUpdateMigratedAccountMessage {
            get {
                return ResourceManager.GetString("PopupStatusUpdateMigratedAccountMessage", resourceCulture);
            }
        }
        
        public static string PopupStatusUpdateMigratedAccountOkButton {
            get {
                return ResourceManager.GetString("PopupStatusUpdateMigratedAccountOkButton", resourceCulture);
            }
        }
        
        public static string PopupStatusUpdateMigratedAccountTitle {
            get {
                return ResourceManager.GetString("PopupStatusUpdateMigratedAccountTitle", resourceCulture);
            }
        }
        
        public static string PopupStatusUpdateMissingAnswerMessage {
            get {
                return ResourceManager.GetString("PopupStatusUpdateMissingAnswerMessage", resourceCulture);
            }
        }
        
        public static string PopupStatusUpdateMissingAnswerOkButton {
            get {
                return ResourceManager.GetString("PopupStatusUpdateMissingAnswerOkButton", resourceCulture);
            }
        }
        
        public static string PopupStatusUpdateMissingAnswerTitle {
            get {
                return ResourceManager.GetString("PopupStatusUpdateMissingAnswerTitle", resourceCulture);
            }
        }
        
        public static string PopupStatusUpdateNotAvailableCancel {
            get {
                return ResourceManager.GetString("PopupStatusUpdateNotAvailableCancel", resourceCulture);
            }
        }
        
        public static string PopupStatusUpdateNotAvailableContent {
            get {
                return ResourceManager.GetString("PopupStatusUpdateNotAvailableContent", resourceCulture);
            }
        }
        
        public static string PopupStatusUpdateNotAvailableGoToWebsite {
            get {
                return ResourceManager.GetString("PopupStatusUpdateNotAvailableGoToWebsite", resourceCulture);
            }
        }
        
        public static string PopupStatusUpdateNotAvailableTitle {
            get {
                return ResourceManager.GetString("PopupStatusUpdateNotAvailableTitle", resourceCulture);
            }
        }
        
        public static string PopupStatusUpdateSessionExpiredMessage {
            get {
                return ResourceManager.GetString("PopupStatusUpdateSessionExpiredMessage", resourceCulture);
            }
        }
        
        public static string PopupStatusUpdateStopProcessCancelButton {
            get {
                return ResourceManager.GetString("PopupStatusUpdateStopProcessCancelButton", resourceCulture);
            }
        }
        
        public static string PopupStatusUpdateStopProcessMessage {
            get {
                return ResourceManager.GetString("PopupStatusUpdateStopProcessMessage", resourceCulture);
            }
        }
        
        public static string PopupStatusUpdateStopProcessOkButton {
            get {
                return ResourceManager.GetString("PopupStatusUpdateStopProcessOkButton", resourceCulture);
            }
        }
        
        public static string PopupStatusUpdateStopProcessTitle {
            get {
                return ResourceManager.GetString("PopupStatusUpdateStopProcessTitle", resourceCulture);
            }
        }
        
        public static string PopupStatusUpdateTechnicalErrorHomeButton {
            get {
                return ResourceManager.GetString("PopupStatusUpdateTechnicalErrorHomeButton", resourceCulture);
            }
        }
        
        public static string PopupStatusUpdateTechnicalErrorMessage {
            get {
                return ResourceManager.GetString("PopupStatusUpdateTechnicalErrorMessage", resourceCulture);
            }
        }
        
        public static string PopupStatusUpdateTechnicalErrorTitle {
            get {
                return ResourceManager.GetString("PopupStatusUpdateTechnicalErrorTitle", resourceCulture);
            }
        }
        
        public static string PopupStatusUpdateTechnicalErrorWebsiteButton {
            get {
                return ResourceManager.GetString("PopupStatusUpdateTechnicalErrorWebsiteButton", resourceCulture);
            }
        }
        
        public static string PopupStatusUpdateTooManyAttemptMessage {
            get {
                return ResourceManager.GetString("PopupStatusUpdateTooManyAttemptMessage", resourceCulture);
            }
        }
        
        public static string PopupStatusUpdateTooManyAttemptOkButton {
            get {
                return ResourceManager.GetString("PopupStatusUpdateTooManyAttemptOkButton", resourceCulture);
            }
        }
        
        public static string PopupStatusUpdateTooManyAttemptTitle {
            get {
                return ResourceManager.GetString("PopupStatusUpdateTooManyAttemptTitle", resourceCulture);
            }
        }
        
        public static string PopupUpdateStatusUpdateHomeButton {
            get {
                return ResourceManager.GetString("PopupUpdateStatusUpdateHomeButton", resourceCulture);
            }
        }
        
        public static string PopupUpdateStatusUpdateMessage {
            get {
                return ResourceManager.GetString("PopupUpdateStatusUpdateMessage", resourceCulture);
            }
        }
        
        public static string PopupUpdateStatusUpdateOkButton {
            get {
                return ResourceManager.GetString("PopupUpdateStatusUpdateOkButton", resourceCulture);
            }
        }
        
        public static string PopupUpdateStatusUpdateTitle {
            get {
                return ResourceManager.GetString("PopupUpdateStatusUpdateTitle", resourceCulture);
            }
        }
        
        public static string RemainingExtensionDurationMessage {
            get {
                return ResourceManager.GetString("RemainingExtensionDurationMessage", resourceCulture);
            }
        }
        
        public static string RemainingExtensionSpentMessage {
            get {
                return ResourceManager.GetString("RemainingExtensionSpentMessage", resourceCulture);
            }
        }
        
        public static string ReportAnIssueExplanationLabel {
            get {
                return ResourceManager.GetString("ReportAnIssueExplanationLabel", resourceCulture);
            }
        }
        
        public static string ReportAnIssueLabel {
            get {
                return ResourceManager.GetString("ReportAnIssueLabel", resourceCulture);
            }
        }
        
        public static string ReportAnIssueMailBody {
            get {
                return ResourceManager.GetString("ReportAnIssueMailBody", resourceCulture);
            }
        }
        
        public static string ReportAnIssueMailButtonLabel {
            get {
                return ResourceManager.GetString("ReportAnIssueMailButtonLabel", resourceCulture);
            }
        }
        
        public static string ReportAnIssueMailObjectAndroid {
            get {
                return ResourceManager.GetString("ReportAnIssueMailObjectAndroid", resourceCulture);
            }
        }
        
        public static string ReportAnIssueMailObjectIos {
            get {
                return ResourceManager.GetString("ReportAnIssueMailObjectIos", resourceCulture);
            }
        }
        
        public static string ReportAnIssuePresentationLabel {
            get {
                return ResourceManager.GetString("ReportAnIssuePresentationLabel", resourceCulture);
            }
        }
        
        public static string ReportAnIssueSendTechnicalInformationCheckboxLabel {
            get {
                return ResourceManager.GetString("ReportAnIssueSendTechnicalInformationCheckboxLabel", resourceCulture);
            }
        }
        
        public static string ReportAnIssueSeparatorLabel {
            get {
                return ResourceManager.GetString("ReportAnIssueSeparatorLabel", resourceCulture);
            }
        }
        
        public static string ReportAnIssueSubTitleLabel {
            get {
                return ResourceManager.GetString("ReportAnIssueSubTitleLabel", resourceCulture);
            }
        }
        
        public static string ReportAnIssueTipsLabel {
            get {
                return ResourceManager.GetString("ReportAnIssueTipsLabel", resourceCulture);
            }
        }
        
        public static string RetryServiceConnectionBarRetryText {
            get {
                return ResourceManager.GetString("RetryServiceConnectionBarRetryText", resourceCulture);
            }
        }
        
        public static string RetryServiceConnectionBarText {
            get {
                return ResourceManager.GetString("RetryServiceConnectionBarText", resourceCulture);
            }
        }
        
        public static string SkipButton {
            get {
                return ResourceManager.GetString("SkipButton", resourceCulture);
            }
        }
        
        public static string StatusChangeAbsenceAlreadyDeclaredDisabledPopupButton {
            get {
                return ResourceManager.GetString("StatusChangeAbsenceAlreadyDeclaredDisabledPopupButton", resourceCulture);
            }
        }
        
        public static string StatusChangeAbsenceAlreadyDeclaredDisabledPopupTitle {
            get {
                return ResourceManager.GetString("StatusChangeAbsenceAlreadyDeclaredDisabledPopupTitle", resourceCulture);
            }
        }
        
        public static string StatusChangeAbsenceAlreadyDeclaredOnlyOneDisabledPopupMessage {
            get {
                return ResourceManager.GetString("StatusChangeAbsenceAlreadyDeclaredOnlyOneDisabledPopupMessage", resourceCulture);
            }
        }
        
        public static string StatusChangeAbsenceAlreadyDeclaredWithMoreThanOneDisabledPopupMessage {
            get {
                return ResourceManager.GetString("StatusChangeAbsenceAlreadyDeclaredWithMoreThanOneDisabledPopupMessage", resourceCulture);
            }
        }
        
        public static string StatusChangeAbsenceConfirmationPageTextTitle {
            get {
                return ResourceManager.GetString("StatusChangeAbsenceConfirmationPageTextTitle", resourceCulture);
            }
        }
        
        public static string StatusChangeAbsenceDaysAutorizedLabel {
            get {
                return ResourceManager.GetString("StatusChangeAbsenceDaysAutorizedLabel", resourceCulture);
            }
        }
        
        public static string StatusChangeAbsenceDaysLeffThanZeroLabel {
            get {
                return ResourceManager.GetString("StatusChangeAbsenceDaysLeffThanZeroLabel", resourceCulture);
            }
        }
        
        public static string StatusChangeAbsenceDaysLeftEqualZeroLabel {
            get {
                return ResourceManager.GetString("StatusChangeAbsenceDaysLeftEqualZeroLabel", resourceCulture);
            }
        }
        
        public static string StatusChangeAbsenceDaysLeftGreaterThanZeroLabel {
            get {
                return ResourceManager.GetString("StatusChangeAbsenceDaysLeftGreaterThanZeroLabel", resourceCulture);
            }
        }
        
        public static string StatusChangeAbsenceDaysLeftInformationLabel {
            get {
                return ResourceManager.GetString("StatusChangeAbsenceDaysLeftInformationLabel", resourceCulture);
            }
        }
        
        public static string StatusChangeAbsenceLabel {
            get {
                return ResourceManager.GetString("StatusChangeAbsenceLabel", resourceCulture);
            }
        }
        
        public static string StatusChangeAbsenceNoMoreDaysLeftWarningPopupCancelButton {
            get {
                return ResourceManager.GetString("StatusChangeAbsenceNoMoreDaysLeftWarningPopupCancelButton", resourceCulture);
            }
        }
        
        public static string StatusChangeAbsenceNoMoreDaysLeftWarningPopupMessage {
            get {
                return ResourceManager.GetString("StatusChangeAbsenceNoMoreDaysLeftWarningPopupMessage", resourceCulture);
            }
        }
        
        public static string StatusChangeAbsenceNoMoreDaysLeftWarningPopupOkButton {
            get {
                return ResourceManager.GetString("StatusChangeAbsenceNoMoreDaysLeftWarningPopupOkButton", resourceCulture);
            }
        }
        
        public static string StatusChangeAbsenceNoMoreDaysLeftWarningPopupTitle {
            get {
                return ResourceManager.GetString("StatusChangeAbsenceNoMoreDaysLeftWarningPopupTitle", resourceCulture);
            }
        }
        
        public static string StatusChangeAbsenceTitle {
            get {
                return ResourceManager.GetString("StatusChangeAbsenceTitle", resourceCulture);
            }
        }
        
        public static string StatusChangeAlreadyDeclaredPopupCancelButton {
            get {
                return ResourceManager.GetString("StatusChangeAlreadyDeclaredPopupCancelButton", resourceCulture);
            }
        }
        
        public static string StatusChangeAlreadyDeclaredPopupOkButton {
            get {
                return ResourceManager.GetString("StatusChangeAlreadyDeclaredPopupOkButton", resourceCulture);
            }
        }
        
        public static string StatusChangeAlreadyDeclaredPopupTitle {
            get {
                return ResourceManager.GetString("StatusChangeAlreadyDeclaredPopupTitle", resourceCulture);
            }
        }
        
        public static string StatusChangeAlreadyDeclaredSubTitle {
            get {
                return ResourceManager.GetString("StatusChangeAlreadyDeclaredSubTitle", resourceCulture);
            }
        }
        
        public static string StatusChangeAlreadyDeclaredWithMoreThanOnePopupMessage {
            get {
                return ResourceManager.GetString("StatusChangeAlreadyDeclaredWithMoreThanOnePopupMessage", resourceCulture);
            }
        }
        
        public static string StatusChangeAlreadyDeclaredWithOnlyOnePopupMessage {
            get {
                return ResourceManager.GetString("StatusChangeAlreadyDeclaredWithOnlyOnePopupMessage", resourceCulture);
            }
        }
        
        public static string StatusChangeCDDLabel {
            get {
                return ResourceManager.GetString("StatusChangeCDDLabel", resourceCulture);
            }
        }
        
        public static string StatusChangeCDILabel {
            get {
                return ResourceManager.GetString("StatusChangeCDILabel", resourceCulture);
            }
        }
        
        public static string StatusChangeConfirmationAttachmentLaterButton {
            get {
                return ResourceManager.GetString("StatusChangeConfirmationAttachmentLaterButton", resourceCulture);
            }
        }
    }
}
