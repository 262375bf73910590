namespace prinevio.Sources.Res {
    public partial class AppResources {
        
        public static string ErrorLoadingViewDefaultLeftButton {
            get {
                return ResourceManager.GetString("ErrorLoadingViewDefaultLeftButton", resourceCulture);
            }
        }
        
        public static string ErrorLoadingViewDefaultRightButton {
            get {
                return ResourceManager.GetString("ErrorLoadingViewDefaultRightButton", resourceCulture);
            }
        }
        
        public static string ErrorLoadingViewDefaultFirstButton {
            get {
                return ResourceManager.GetString("ErrorLoadingViewDefaultFirstButton", resourceCulture);
            }
        }
        
        public static string ErrorLoadingViewDefaultSecondButton {
            get {
                return ResourceManager.GetString("ErrorLoadingViewDefaultSecondButton", resourceCulture);
            }
        }
        
        public static string ErrorLoadingViewDefaultSubTitle {
            get {
                return ResourceManager.GetString("ErrorLoadingViewDefaultSubTitle", resourceCulture);
            }
        }
        
        public static string ErrorLoadingViewDefaultTitle {
            get {
                return ResourceManager.GetString("ErrorLoadingViewDefaultTitle", resourceCulture);
            }
        }
        
        public static string ErrorLoadingViewReportIssueSubTitle {
            get {
                return ResourceManager.GetString("ErrorLoadingViewReportIssueSubTitle", resourceCulture);
            }
        }
        
        public static string ErrorLoadingViewStatusUpdateConsultationSubTitle {
            get {
                return ResourceManager.GetString("ErrorLoadingViewStatusUpdateConsultationSubTitle", resourceCulture);
            }
        }
        
        public static string ErrorLoadingViewStatusUpdateConsultationAndCanContinueSubTitle {
            get {
                return ResourceManager.GetString("ErrorLoadingViewStatusUpdateConsultationAndCanContinueSubTitle", resourceCulture);
            }
        }
        
        public static string FeatureQuitConfirmPopupButtonNo {
            get {
                return ResourceManager.GetString("FeatureQuitConfirmPopupButtonNo", resourceCulture);
            }
        }
        
        public static string FeatureQuitConfirmPopupButtonYes {
            get {
                return ResourceManager.GetString("FeatureQuitConfirmPopupButtonYes", resourceCulture);
            }
        }
        
        public static string FeatureQuitConfirmPopupMessage {
            get {
                return ResourceManager.GetString("FeatureQuitConfirmPopupMessage", resourceCulture);
            }
        }
        
        public static string FeatureQuitConfirmPopupTitle {
            get {
                return ResourceManager.GetString("FeatureQuitConfirmPopupTitle", resourceCulture);
            }
        }
        
        public static string FingerprintPopupButton {
            get {
                return ResourceManager.GetString("FingerprintPopupButton", resourceCulture);
            }
        }
        
        public static string FingerprintPopupMessage {
            get {
                return ResourceManager.GetString("FingerprintPopupMessage", resourceCulture);
            }
        }
        
        public static string FingerprintPopupTitle {
            get {
                return ResourceManager.GetString("FingerprintPopupTitle", resourceCulture);
            }
        }
        
        public static string GiveOpinionMailComposerBodyFormat {
            get {
                return ResourceManager.GetString("GiveOpinionMailComposerBodyFormat", resourceCulture);
            }
        }
        
        public static string GiveOpinionMailComposerSubjectAndroid {
            get {
                return ResourceManager.GetString("GiveOpinionMailComposerSubjectAndroid", resourceCulture);
            }
        }
        
        public static string GiveOpinionMailComposerSubjectIOS {
            get {
                return ResourceManager.GetString("GiveOpinionMailComposerSubjectIOS", resourceCulture);
            }
        }
        
        public static string HomeAgencyCloseStatusLabel {
            get {
                return ResourceManager.GetString("HomeAgencyCloseStatusLabel", resourceCulture);
            }
        }
        
        public static string HomeAgencyNoAgencyLabel {
            get {
                return ResourceManager.GetString("HomeAgencyNoAgencyLabel", resourceCulture);
            }
        }
        
        public static string HomeAgencyOpenRdvStatusAccessibilityLabel {
            get {
                return ResourceManager.GetString("HomeAgencyOpenRdvStatusAccessibilityLabel", resourceCulture);
            }
        }
        
        public static string HomeAgencyOpenRdvStatusLabel {
            get {
                return ResourceManager.GetString("HomeAgencyOpenRdvStatusLabel", resourceCulture);
            }
        }
        
        public static string HomeAgencyOpenStatusLabel {
            get {
                return ResourceManager.GetString("HomeAgencyOpenStatusLabel", resourceCulture);
            }
        }
        
        public static string HomeAgencySearchActionLabel {
            get {
                return ResourceManager.GetString("HomeAgencySearchActionLabel", resourceCulture);
            }
        }
        
        public static string HomeAgencySearchActionUnavailableLabel {
            get {
                return ResourceManager.GetString("HomeAgencySearchActionUnavailableLabel", resourceCulture);
            }
        }
        
        public static string HomeAgencyTitleLabel {
            get {
                return ResourceManager.GetString("HomeAgencyTitleLabel", resourceCulture);
            }
        }
        
        public static string HomeAgentActionLabel {
            get {
                return ResourceManager.GetString("HomeAgentActionLabel", resourceCulture);
            }
        }
        
        public static string HomeAgentTitleLabel {
            get {
                return ResourceManager.GetString("HomeAgentTitleLabel", resourceCulture);
            }
        }
        
        public static string HomeAllocationRequestStatusNoInformationsLabel {
            get {
                return ResourceManager.GetString("HomeAllocationRequestStatusNoInformationsLabel", resourceCulture);
            }
        }
        
        public static string HomeAllocationRequestStatusNotApplicableLabel {
            get {
                return ResourceManager.GetString("HomeAllocationRequestStatusNotApplicableLabel", resourceCulture);
            }
        }
        
        public static string HomeAllocationRequestStatusTreatmentLabel {
            get {
                return ResourceManager.GetString("HomeAllocationRequestStatusTreatmentLabel", resourceCulture);
            }
        }
        
        public static string HomeAllocationRequestStatusWaitLabel {
            get {
                return ResourceManager.GetString("HomeAllocationRequestStatusWaitLabel", resourceCulture);
            }
        }
        
        public static string HomeAllocationRequestStatusWithoutResultLabel {
            get {
                return ResourceManager.GetString("HomeAllocationRequestStatusWithoutResultLabel", resourceCulture);
            }
        }
        
        public static string HomeAttestationsActionLabel {
            get {
                return ResourceManager.GetString("HomeAttestationsActionLabel", resourceCulture);
            }
        }
        
        public static string HomeAttestationsTitleLabel {
            get {
                return ResourceManager.GetString("HomeAttestationsTitleLabel", resourceCulture);
            }
        }
        
        public static string HomeCalendarButtonLabel {
            get {
                return ResourceManager.GetString("HomeCalendarButtonLabel", resourceCulture);
            }
        }
        
        public static string HomeCalendarButtonNotifAccessibilityLabel {
            get {
                return ResourceManager.GetString("HomeCalendarButtonNotifAccessibilityLabel", resourceCulture);
            }
        }
        
        public static string HomeCalendarButtonUnavailableLabel {
            get {
                return ResourceManager.GetString("HomeCalendarButtonUnavailableLabel", resourceCulture);
            }
        }
        
        public static string HomeCompensationActionLabel {
            get {
                return ResourceManager.GetString("HomeCompensationActionLabel", resourceCulture);
            }
        }
        
        public static string HomeCompensationEndOfRightsActionLabel {
            get {
                return ResourceManager.GetString("HomeCompensationEndOfRightsActionLabel", resourceCulture);
            }
        }
        
        public static string HomeCompensationEndOfRightsReachedTitle {
            get {
                return ResourceManager.GetString("HomeCompensationEndOfRightsReachedTitle", resourceCulture);
            }
        }
        
        public static string HomeCompensationEndOfRightsTitle {
            get {
                return ResourceManager.GetString("HomeCompensationEndOfRightsTitle", resourceCulture);
            }
        }
        
        public static string HomeCompensationEndOfRightsTomorrowTitle {
            get {
                return ResourceManager.GetString("HomeCompensationEndOfRightsTomorrowTitle", resourceCulture);
            }
        }
        
        public static string HomeCompensationNotConnectedInformationLabel {
            get {
                return ResourceManager.GetString("HomeCompensationNotConnectedInformationLabel", resourceCulture);
            }
        }
        
        public static string HomeCompensationNotConnectedLabel {
            get {
                return ResourceManager.GetString("HomeCompensationNotConnectedLabel", resourceCulture);
            }
        }
        
        public static string HomeCompensationPaymentsActionLabel {
            get {
                return ResourceManager.GetString("HomeCompensationPaymentsActionLabel", resourceCulture);
            }
        }
        
        public static string HomeCompensationPaymentsActionTabletLabel {
            get {
                return ResourceManager.GetString("HomeCompensationPaymentsActionTabletLabel", resourceCulture);
            }
        }
        
        public static string HomeCompensationPaymentsActionUnavailableLabel {
            get {
                return ResourceManager.GetString("HomeCompensationPaymentsActionUnavailableLabel", resourceCulture);
            }
        }
        
        public static string HomeCompensationStatusNothingLabel {
            get {
                return ResourceManager.GetString("HomeCompensationStatusNothingLabel", resourceCulture);
            }
        }
        
        public static string HomeCompensationStatusRemainingLabel {
            get {
                return ResourceManager.GetString("HomeCompensationStatusRemainingLabel", resourceCulture);
            }
        }
        
        public static string HomeCompensationStatusSentLabel {
            get {
                return ResourceManager.GetString("HomeCompensationStatusSentLabel", resourceCulture);
            }
        }
        
        public static string HomeCompensationStatusSuspendedLabel {
            get {
                return ResourceManager.GetString("HomeCompensationStatusSuspendedLabel", resourceCulture);
            }
        }
        
        public static string HomeCompensationTitleLabel {
            get {
                return ResourceManager.GetString("HomeCompensationTitleLabel", resourceCulture);
            }
        }
        
        public static string HomeConnectionBarLabel {
            get {
                return ResourceManager.GetString("HomeConnectionBarLabel", resourceCulture);
            }
        }
        
        public static string HomeLoginActionLabel {
            get {
                return ResourceManager.GetString("HomeLoginActionLabel", resourceCulture);
            }
        }
        
        public static string HomeLoginInformationsFormat {
            get {
                return ResourceManager.GetString("HomeLoginInformationsFormat", resourceCulture);
            }
        }
        
        public static string HomeMailActionLabel {
            get {
                return ResourceManager.GetString("HomeMailActionLabel", resourceCulture);
            }
        }
        
        public static string HomeMailNotReadActionLabel {
            get {
                return ResourceManager.GetString("HomeMailNotReadActionLabel", resourceCulture);
            }
        }
        
        public static string HomeMailTitle {
            get {
                return ResourceManager.GetString("HomeMailTitle", resourceCulture);
            }
        }
        
        public static string HomePopupStatusUpdateForbiddenButton {
            get {
                return ResourceManager.GetString("HomePopupStatusUpdateForbiddenButton", resourceCulture);
            }
        }
        
        public static string HomePopupStatusUpdateForbiddenMessage {
            get {
                return ResourceManager.GetString("HomePopupStatusUpdateForbiddenMessage", resourceCulture);
            }
        }
        
        public static string HomePopupStatusUpdateForbiddenTitle {
            get {
                return ResourceManager.GetString("HomePopupStatusUpdateForbiddenTitle", resourceCulture);
            }
        }
        
        public static string HomeRetryPendingLabel {
            get {
                return ResourceManager.GetString("HomeRetryPendingLabel", resourceCulture);
            }
        }
        
        public static string HomeServiceDisabled {
            get {
                return ResourceManager.GetString("HomeServiceDisabled", resourceCulture);
            }
        }
        
        public static string HomeServiceDisabledPopupButton {
            get {
                return ResourceManager.GetString("HomeServiceDisabledPopupButton", resourceCulture);
            }
        }
        
        public static string HomeServiceDisabledPopupMessage {
            get {
                return ResourceManager.GetString("HomeServiceDisabledPopupMessage", resourceCulture);
            }
        }
        
        public static string HomeServiceDisabledPopupTitle {
            get {
                return ResourceManager.GetString("HomeServiceDisabledPopupTitle", resourceCulture);
            }
        }
        
        public static string HomeServiceUnavailable {
            get {
                return ResourceManager.GetString("HomeServiceUnavailable", resourceCulture);
            }
        }
        
        public static string HomeServiceUnavailablePopupButton {
            get {
                return ResourceManager.GetString("HomeServiceUnavailablePopupButton", resourceCulture);
            }
        }
        
        public static string HomeServiceUnavailablePopupMessage {
            get {
                return ResourceManager.GetString("HomeServiceUnavailablePopupMessage", resourceCulture);
            }
        }
        
        public static string HomeServiceUnavailablePopupTitle {
            get {
                return ResourceManager.GetString("HomeServiceUnavailablePopupTitle", resourceCulture);
            }
        }
        
        public static string HomeSnackbarNewUserConnection {
            get {
                return ResourceManager.GetString("HomeSnackbarNewUserConnection", resourceCulture);
            }
        }
        
        public static string HomeSnackbarPinCodeWasDefined {
            get {
                return ResourceManager.GetString("HomeSnackbarPinCodeWasDefined", resourceCulture);
            }
        }
        
        public static string HomeSnackbarPinCodeWasModified {
            get {
                return ResourceManager.GetString("HomeSnackbarPinCodeWasModified", resourceCulture);
            }
        }
        
        public static string HomeStatusChangeActionLabel {
            get {
                return ResourceManager.GetString("HomeStatusChangeActionLabel", resourceCulture);
            }
        }
        
        public static string HomeStatusChangeNotAvailablePopupMesage {
            get {
                return ResourceManager.GetString("HomeStatusChangeNotAvailablePopupMesage", resourceCulture);
            }
        }
        
        public static string HomeStatusChangeNotAvailablePopupTitle {
            get {
                return ResourceManager.GetString("HomeStatusChangeNotAvailablePopupTitle", resourceCulture);
            }
        }
        
        public static string HomeStatusChangeTitle {
            get {
                return ResourceManager.GetString("HomeStatusChangeTitle", resourceCulture);
            }
        }
        
        public static string HomeStatusUpdateButtonLabel {
            get {
                return ResourceManager.GetString("HomeStatusUpdateButtonLabel", resourceCulture);
            }
        }
        
        public static string HomeStatusUpdateCloseConsultDateLabel {
            get {
                return ResourceManager.GetString("HomeStatusUpdateCloseConsultDateLabel", resourceCulture);
            }
        }
        
        public static string HomeStatusUpdateCloseStateLabel {
            get {
                return ResourceManager.GetString("HomeStatusUpdateCloseStateLabel", resourceCulture);
            }
        }
        
        public static string HomeStatusUpdateConsultButtonLabel {
            get {
                return ResourceManager.GetString("HomeStatusUpdateConsultButtonLabel", resourceCulture);
            }
        }
        
        public static string HomeStatusUpdateDoneStateLabel {
            get {
                return ResourceManager.GetString("HomeStatusUpdateDoneStateLabel", resourceCulture);
            }
        }
        
        public static string HomeStatusUpdateEditButtonLabel {
            get {
                return ResourceManager.GetString("HomeStatusUpdateEditButtonLabel", resourceCulture);
            }
        }
        
        public static string HomeStatusUpdateDacDraftStateLabel {
            get {
                return ResourceManager.GetString("HomeStatusUpdateDacDraftStateLabel", resourceCulture);
            }
        }
        
        public static string HomeStatusUpdateImpossibleStateLabel {
            get {
                return ResourceManager.GetString("HomeStatusUpdateImpossibleStateLabel", resourceCulture);
            }
        }
        
        public static string HomeStatusUpdateOpenStateLabel {
            get {
                return ResourceManager.GetString("HomeStatusUpdateOpenStateLabel", resourceCulture);
            }
        }
        
        public static string HomeStatusUpdatePeriodLabel {
            get {
                return ResourceManager.GetString("HomeStatusUpdatePeriodLabel", resourceCulture);
            }
        }
        
        public static string HomeStatusUpdateProcessStateLabel {
            get {
                return ResourceManager.GetString("HomeStatusUpdateProcessStateLabel", resourceCulture);
            }
        }
        
        public static string HomeStatusUpdateTimeBeforeStatusUpdateClosingLabel {
            get {
                return ResourceManager.GetString("HomeStatusUpdateTimeBeforeStatusUpdateClosingLabel", resourceCulture);
            }
        }
        
        public static string HomeStatusUpdateTimeBeforeStatusUpdateClosingWithSecondsLabel {
            get {
                return ResourceManager.GetString("HomeStatusUpdateTimeBeforeStatusUpdateClosingWithSecondsLabel", resourceCulture);
            }
        }
        
        public static string HomeStatusUpdateTimeBeforeStatusUpdateOpennigLabel {
            get {
                return ResourceManager.GetString("HomeStatusUpdateTimeBeforeStatusUpdateOpennigLabel", resourceCulture);
            }
        }
        
        public static string HomeStatusUpdateTimeBeforeStatusUpdateOpennigWithSecondsLabel {
            get {
                return ResourceManager.GetString("HomeStatusUpdateTimeBeforeStatusUpdateOpennigWithSecondsLabel", resourceCulture);
            }
        }
        
        public static string HomeStatusUpdateTitle {
            get {
                return ResourceManager.GetString("HomeStatusUpdateTitle", resourceCulture);
            }
        }
        
        public static string HomeStatusUpdateUpdateStateLabel {
            get {
                return ResourceManager.GetString("HomeStatusUpdateUpdateStateLabel", resourceCulture);
            }
        }
        
        public static string HomeTitleLabel {
            get {
                return ResourceManager.GetString("HomeTitleLabel", resourceCulture);
            }
        }
        
        public static string HomeUploadActionLabel {
            get {
                return ResourceManager.GetString("HomeUploadActionLabel", resourceCulture);
            }
        }
        
        public static string HomeUploadNotifAccessibilityLabel {
            get {
                return ResourceManager.GetString("HomeUploadNotifAccessibilityLabel", resourceCulture);
            }
        }
        
        public static string HomeUploadSendFilesActionLabel {
            get {
                return ResourceManager.GetString("HomeUploadSendFilesActionLabel", resourceCulture);
            }
        }
        
        public static string HomeUploadSendFilesActionUnavailableLabel {
            get {
                return ResourceManager.GetString("HomeUploadSendFilesActionUnavailableLabel", resourceCulture);
            }
        }
        
        public static string HomeUploadTitleLabel {
            get {
                return ResourceManager.GetString("HomeUploadTitleLabel", resourceCulture);
            }
        }
        
        public static string HoursLongLabel {
            get {
                return ResourceManager.GetString("HoursLongLabel", resourceCulture);
            }
        }
        
        public static string HoursShortLabel {
            get {
                return ResourceManager.GetString("HoursShortLabel", resourceCulture);
            }
        }
        
        public static string InformationPageCguItemLabel {
            get {
                return ResourceManager.GetString("InformationPageCguItemLabel", resourceCulture);
            }
        }
        
        public static string InformationPageChangeAuthModeLabel {
            get {
                return ResourceManager.GetString("InformationPageChangeAuthModeLabel", resourceCulture);
            }
        }
        
        public static string InformationPageChangeSecretCodeLabel {
            get {
                return ResourceManager.GetString("InformationPageChangeSecretCodeLabel", resourceCulture);
            }
        }
        
        public static string InformationPageFaceIDCurrentlyUsedLabel {
            get {
                return ResourceManager.GetString("InformationPageFaceIDCurrentlyUsedLabel", resourceCulture);
            }
        }
        
        public static string InformationPageFeedbackItemLabel {
            get {
                return ResourceManager.GetString("InformationPageFeedbackItemLabel", resourceCulture);
            }
        }
        
        public static string InformationPageFingerprintCurrentlyUsedLabel {
            get {
                return ResourceManager.GetString("InformationPageFingerprintCurrentlyUsedLabel", resourceCulture);
            }
        }
        
        public static string InformationPageGiveYourFeedbackApplicationName {
            get {
                return ResourceManager.GetString("InformationPageGiveYourFeedbackApplicationName", resourceCulture);
            }
        }
        
        public static string InformationPageGiveYourFeedbackBody {
            get {
                return ResourceManager.GetString("InformationPageGiveYourFeedbackBody", resourceCulture);
            }
        }
        
        public static string InformationPageGiveYourFeedbackObjectAndroid {
            get {
                return ResourceManager.GetString("InformationPageGiveYourFeedbackObjectAndroid", resourceCulture);
            }
        }
        
        public static string InformationPageGiveYourFeedbackObjectIos {
            get {
                return ResourceManager.GetString("InformationPageGiveYourFeedbackObjectIos", resourceCulture);
            }
        }
        
        public static string InformationPageLogoutLabel {
            get {
                return ResourceManager.GetString("InformationPageLogoutLabel", resourceCulture);
            }
        }
        
        public static string InformationPagePinCodeCurrentlyUsedLabel {
            get {
                return ResourceManager.GetString("InformationPagePinCodeCurrentlyUsedLabel", resourceCulture);
            }
        }
        
        public static string InformationPageSwitchUserLabel {
            get {
                return ResourceManager.GetString("InformationPageSwitchUserLabel", resourceCulture);
            }
        }
        
        public static string InformationPageSwitchNotificationLabel {
            get {
                return ResourceManager.GetString("InformationPageSwitchNotificationLabel", resourceCulture);
            }
        }
        
        public static string InformationPageTitle {
            get {
                return ResourceManager.GetString("InformationPageTitle", resourceCulture);
            }
        }
        
        public static string InformationPageTouchIDCurrentlyUsedLabel {
            get {
                return ResourceManager.GetString("InformationPageTouchIDCurrentlyUsedLabel", resourceCulture);
            }
        }
        
        public static string InsufficientDiskSpaceForDownloadErrorPopupButton {
            get {
                return ResourceManager.GetString("InsufficientDiskSpaceForDownloadErrorPopupButton", resourceCulture);
            }
        }
        
        public static string InsufficientDiskSpaceForDownloadErrorPopupMessage {
            get {
                return ResourceManager.GetString("InsufficientDiskSpaceForDownloadErrorPopupMessage", resourceCulture);
            }
        }
        
        public static string InsufficientDiskSpaceForDownloadErrorPopupTitle {
            get {
                return ResourceManager.GetString("InsufficientDiskSpaceForDownloadErrorPopupTitle", resourceCulture);
            }
        }
        
        public static string LoginFailedMessage {
            get {
                return ResourceManager.GetString("LoginFailedMessage", resourceCulture);
            }
        }
        
        public static string LoginTechnicalFailedMessage {
            get {
                return ResourceManager.GetString("LoginTechnicalFailedMessage", resourceCulture);
            }
        }
        
        public static string LoginTechnicalMigratedAccountMessage {
            get {
                return ResourceManager.GetString("LoginTechnicalMigratedAccountMessage", resourceCulture);
            }
        }
        
        public static string LoginTechnicalTooManyAttemptWithDurationMessage {
            get {
                return ResourceManager.GetString("LoginTechnicalTooManyAttemptWithDurationMessage", resourceCulture);
            }
        }
        
        public static string LoginTechnicalTooManyAttemptWithoutDurationMessage {
            get {
                return ResourceManager.GetString("LoginTechnicalTooManyAttemptWithoutDurationMessage", resourceCulture);
            }
        }
        
        public static string MailAllStateLabel {
            get {
                return ResourceManager.GetString("MailAllStateLabel", resourceCulture);
            }
        }
        
        public static string MailCandidateConnected {
            get {
                return ResourceManager.GetString("MailCandidateConnected", resourceCulture);
            }
        }
        
        public static string MailClearFilterButtonLabel {
            get {
                return ResourceManager.GetString("MailClearFilterButtonLabel", resourceCulture);
            }
        }
        
        public static string MailDeviceInformationFooter {
            get {
                return ResourceManager.GetString("MailDeviceInformationFooter", resourceCulture);
            }
        }
        
        public static string MailFilterButtonLabel {
            get {
                return ResourceManager.GetString("MailFilterButtonLabel", resourceCulture);
            }
        }
        
        public static string MailFilterByDateLabel {
            get {
                return ResourceManager.GetString("MailFilterByDateLabel", resourceCulture);
            }
        }
        
        public static string MailFilterEndDateLabel {
            get {
                return ResourceManager.GetString("MailFilterEndDateLabel", resourceCulture);
            }
        }
        
        public static string MailFilterEndDateMaxErrorMessage {
            get {
                return ResourceManager.GetString("MailFilterEndDateMaxErrorMessage", resourceCulture);
            }
        }
        
        public static string MailFilterEndDateMinErrorMessage {
            get {
                return ResourceManager.GetString("MailFilterEndDateMinErrorMessage", resourceCulture);
            }
        }
        
        public static string MailFilterHeaderButtonLabel {
            get {
                return ResourceManager.GetString("MailFilterHeaderButtonLabel", resourceCulture);
            }
        }
        
        public static string MailFilterStartDateLabel {
            get {
                return ResourceManager.GetString("MailFilterStartDateLabel", resourceCulture);
            }
        }
        
        public static string MailFilterStartDateMaxErrorMessage {
            get {
                return ResourceManager.GetString("MailFilterStartDateMaxErrorMessage", resourceCulture);
            }
        }
        
        public static string MailFilterStateLabel {
            get {
                return ResourceManager.GetString("MailFilterStateLabel", resourceCulture);
            }
        }
        
        public static string MailFilterTemplateLabel {
            get {
                return ResourceManager.GetString("MailFilterTemplateLabel", resourceCulture);
            }
        }
        
        public static string MailFilterTemplatePickerTitle {
            get {
                return ResourceManager.GetString("MailFilterTemplatePickerTitle", resourceCulture);
            }
        }
        
        public static string MailFilterTemplatePlaceholder {
            get {
                return ResourceManager.GetString("MailFilterTemplatePlaceholder", resourceCulture);
            }
        }
        
        public static string MailFilterTemplateItemAllTemplatesLabel {
            get {
                return ResourceManager.GetString("MailFilterTemplateItemAllTemplatesLabel", resourceCulture);
            }
        }
        
        public static string MailFilterTitle {
            get {
                return ResourceManager.GetString("MailFilterTitle", resourceCulture);
            }
        }
        
        public static string MailGetMailTechnicalErrorPopupButton {
            get {
                return ResourceManager.GetString("MailGetMailTechnicalErrorPopupButton", resourceCulture);
            }
        }
        
        public static string MailGetMailTechnicalErrorPopupMessage {
            get {
                return ResourceManager.GetString("MailGetMailTechnicalErrorPopupMessage", resourceCulture);
            }
        }
        
        public static string MailGetMailTechnicalErrorPopupTitle {
            get {
                return ResourceManager.GetString("MailGetMailTechnicalErrorPopupTitle", resourceCulture);
            }
        }
        
        public static string MailListMoreResultsLabel {
            get {
                return ResourceManager.GetString("MailListMoreResultsLabel", resourceCulture);
            }
        }
        
        public static string MailListTitle {
            get {
                return ResourceManager.GetString("MailListTitle", resourceCulture);
            }
        }
        
        public static string MailListTitleWithFilter {
            get {
                return ResourceManager.GetString("MailListTitleWithFilter", resourceCulture);
            }
        }
        
        public static string MailNoResultLabel {
            get {
                return ResourceManager.GetString("MailNoResultLabel", resourceCulture);
            }
        }
        
        public static string MailNoResultSubLabel {
            get {
                return ResourceManager.GetString("MailNoResultSubLabel", resourceCulture);
            }
        }
        
        public static string MailNoResultWithFilterLabel {
            get {
                return ResourceManager.GetString("MailNoResultWithFilterLabel", resourceCulture);
            }
        }
        
        public static string MailNoResultWithFilterSubLabel {
            get {
                return ResourceManager.GetString("MailNoResultWithFilterSubLabel", resourceCulture);
            }
        }
        
        public static string MailReadStateLabel {
            get {
                return ResourceManager.GetString("MailReadStateLabel", resourceCulture);
            }
        }
        
        public static string MailRsinNotConnected {
            get {
                return ResourceManager.GetString("MailRsinNotConnected", resourceCulture);
            }
        }
        
        public static string MailUnreadStateLabel {
            get {
                return ResourceManager.GetString("MailUnreadStateLabel", resourceCulture);
            }
        }
        
        public static string MailPageTitle {
            get {
                return ResourceManager.GetString("MailPageTitle", resourceCulture);
            }
        }
        
        public static string MailUnreadLabel {
            get {
                return ResourceManager.GetString("MailUnreadLabel", resourceCulture);
            }
        }
        
        public static string MailAccessibleInactiveFilterButton {
            get {
                return ResourceManager.GetString("MailAccessibleInactiveFilterButton", resourceCulture);
            }
        }
        
        public static string MailAccessibleActiveFilterButton {
            get {
                return ResourceManager.GetString("MailAccessibleActiveFilterButton", resourceCulture);
            }
        }
        
        public static string MailAccessibleSectionDescription {
            get {
                return ResourceManager.GetString("MailAccessibleSectionDescription", resourceCulture);
            }
        }
        
        public static string MarketVersion {
            get {
                return ResourceManager.GetString("MarketVersion", resourceCulture);
            }
        }
        
        public static string MinutesLongLabel {
            get {
                return ResourceManager.GetString("MinutesLongLabel", resourceCulture);
            }
        }
        
        public static string MinutesShortLabel {
            get {
                return ResourceManager.GetString("MinutesShortLabel", resourceCulture);
            }
        }
        
        public static string NewStatusUpdateCalendarNotificationInformationPopupMessage {
            get {
                return ResourceManager.GetString("NewStatusUpdateCalendarNotificationInformationPopupMessage", resourceCulture);
            }
        }
        
        public static string NewStatusUpdateCalendarNotificationInformationPopupOkButton {
            get {
                return ResourceManager.GetString("NewStatusUpdateCalendarNotificationInformationPopupOkButton", resourceCulture);
            }
        }
        
        public static string NewStatusUpdateCalendarNotificationInformationPopupTitle {
            get {
                return ResourceManager.GetString("NewStatusUpdateCalendarNotificationInformationPopupTitle", resourceCulture);
            }
        }
        
        public static string NewStatusUpdateCalendarNotificationMessage {
            get {
                return ResourceManager.GetString("NewStatusUpdateCalendarNotificationMessage", resourceCulture);
            }
        }
        
        public static string NewStatusUpdateCalendarNotificationTitle {
            get {
                return ResourceManager.GetString("NewStatusUpdateCalendarNotificationTitle", resourceCulture);
            }
        }
        
        public static string NoPdfViewerPopupOkButton {
            get {
                return ResourceManager.GetString("NoPdfViewerPopupOkButton", resourceCulture);
            }
        }
        
        public static string OnboardingDoneButton {
            get {
                return ResourceManager.GetString("OnboardingDoneButton", resourceCulture);
            }
        }
        
        public static string OnboardingNextButtonAccessibilityName {
            get {
                return ResourceManager.GetString("OnboardingNextButtonAccessibilityName", resourceCulture);
            }
        }
        
        public static string OnboardingPage1Description {
            get {
                return ResourceManager.GetString("OnboardingPage1Description", resourceCulture);
            }
        }
        
        public static string OnboardingPage1Title {
            get {
                return ResourceManager.GetString("OnboardingPage1Title", resourceCulture);
            }
        }
        
        public static string OnboardingPageAgencyDescription {
            get {
                return ResourceManager.GetString("OnboardingPageAgencyDescription", resourceCulture);
            }
        }
        
        public static string OnboardingPageAgencyTitle {
            get {
                return ResourceManager.GetString("OnboardingPageAgencyTitle", resourceCulture);
            }
        }
        
        public static string OnboardingPageAgentDescription {
            get {
                return ResourceManager.GetString("OnboardingPageAgentDescription", resourceCulture);
            }
        }
        
        public static string OnboardingPageAgentTitle {
            get {
                return ResourceManager.GetString("OnboardingPageAgentTitle", resourceCulture);
            }
        }
        
        public static string OnboardingPageAttestationDescription {
            get {
                return ResourceManager.GetString("OnboardingPageAttestationDescription", resourceCulture);
            }
        }
        
        public static string OnboardingPageAttestationTitle {
            get {
                return ResourceManager.GetString("OnboardingPageAttestationTitle", resourceCulture);
            }
        }
        
        public static string OnboardingPageCompensationDescription {
            get {
                return ResourceManager.GetString("OnboardingPageCompensationDescription", resourceCulture);
            }
        }
        
        public static string OnboardingPageCompensationTitle {
            get {
                return ResourceManager.GetString("OnboardingPageCompensationTitle", resourceCulture);
            }
        }
    }
}
