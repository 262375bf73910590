namespace prinevio.Sources.Res {
    public partial class AppResources {
        
        public static string DacSummaryPreloadedContestedActivitiesSubTitleLabel {
            get {
                return ResourceManager.GetString("DacSummaryPreloadedContestedActivitiesSubTitleLabel", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationSummaryMyJobSearchStepTitle {
            get {
                return ResourceManager.GetString("EnrichedActualizationSummaryMyJobSearchStepTitle", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationSummaryMyJobSearchNoActionLabel {
            get {
                return ResourceManager.GetString("EnrichedActualizationSummaryMyJobSearchNoActionLabel", resourceCulture);
            }
        }
        
        public static string DacSummaryMyOtherActionsTitle {
            get {
                return ResourceManager.GetString("DacSummaryMyOtherActionsTitle", resourceCulture);
            }
        }
        
        public static string DacSummaryMyOtherActionsNoLabel {
            get {
                return ResourceManager.GetString("DacSummaryMyOtherActionsNoLabel", resourceCulture);
            }
        }
        
        public static string DacSummaryMyOtherActionsYesLabel {
            get {
                return ResourceManager.GetString("DacSummaryMyOtherActionsYesLabel", resourceCulture);
            }
        }
        
        public static string DacSummaryMyOtherActionsConfidenceLevelTitle {
            get {
                return ResourceManager.GetString("DacSummaryMyOtherActionsConfidenceLevelTitle", resourceCulture);
            }
        }
        
        public static string DacSummaryMyOtherActionsConfidenceLevel1Label {
            get {
                return ResourceManager.GetString("DacSummaryMyOtherActionsConfidenceLevel1Label", resourceCulture);
            }
        }
        
        public static string DacSummaryMyOtherActionsConfidenceLevel2Label {
            get {
                return ResourceManager.GetString("DacSummaryMyOtherActionsConfidenceLevel2Label", resourceCulture);
            }
        }
        
        public static string DacSummaryMyOtherActionsConfidenceLevel3Label {
            get {
                return ResourceManager.GetString("DacSummaryMyOtherActionsConfidenceLevel3Label", resourceCulture);
            }
        }
        
        public static string DacSummaryMyOtherActionsConfidenceLevel4Label {
            get {
                return ResourceManager.GetString("DacSummaryMyOtherActionsConfidenceLevel4Label", resourceCulture);
            }
        }
        
        public static string DacSummaryMyOtherActionsConfidenceLevel5Label {
            get {
                return ResourceManager.GetString("DacSummaryMyOtherActionsConfidenceLevel5Label", resourceCulture);
            }
        }
        
        public static string DacSummaryMyOtherActionsConfidenceLevel6Label {
            get {
                return ResourceManager.GetString("DacSummaryMyOtherActionsConfidenceLevel6Label", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationSummarySpecialSituationsStepTitle {
            get {
                return ResourceManager.GetString("EnrichedActualizationSummarySpecialSituationsStepTitle", resourceCulture);
            }
        }
        
        public static string DacSummaryHasUncontestedPreloadedTrainingLabel {
            get {
                return ResourceManager.GetString("DacSummaryHasUncontestedPreloadedTrainingLabel", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationSummaryTrainingAnswerYesLabel {
            get {
                return ResourceManager.GetString("EnrichedActualizationSummaryTrainingAnswerYesLabel", resourceCulture);
            }
        }
        
        public static string DacSummaryTrainingAnswerYesWithPreloadedTrainingLabel {
            get {
                return ResourceManager.GetString("DacSummaryTrainingAnswerYesWithPreloadedTrainingLabel", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationSummaryInternshipAnswerYesLabel {
            get {
                return ResourceManager.GetString("EnrichedActualizationSummaryInternshipAnswerYesLabel", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationSummaryTrainingAnswerNoLabel {
            get {
                return ResourceManager.GetString("EnrichedActualizationSummaryTrainingAnswerNoLabel", resourceCulture);
            }
        }
        
        public static string DacSummaryTrainingAnswerNoWithPreloadedTrainingLabel {
            get {
                return ResourceManager.GetString("DacSummaryTrainingAnswerNoWithPreloadedTrainingLabel", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationSummaryInternshipAnswerNoLabel {
            get {
                return ResourceManager.GetString("EnrichedActualizationSummaryInternshipAnswerNoLabel", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationSummaryTrainingAndInternshipAnswerNoLabel {
            get {
                return ResourceManager.GetString("EnrichedActualizationSummaryTrainingAndInternshipAnswerNoLabel", resourceCulture);
            }
        }
        
        public static string DacSummarySickAnswerYesFemaleLabel {
            get {
                return ResourceManager.GetString("DacSummarySickAnswerYesFemaleLabel", resourceCulture);
            }
        }
        
        public static string DacSummarySickAnswerYesMaleLabel {
            get {
                return ResourceManager.GetString("DacSummarySickAnswerYesMaleLabel", resourceCulture);
            }
        }
        
        public static string DacSummaryMaternityAnswerYesLabel {
            get {
                return ResourceManager.GetString("DacSummaryMaternityAnswerYesLabel", resourceCulture);
            }
        }
        
        public static string DacSummarySickAnswerNoFemaleLabel {
            get {
                return ResourceManager.GetString("DacSummarySickAnswerNoFemaleLabel", resourceCulture);
            }
        }
        
        public static string DacSummaryMaternityAnswerNoLabel {
            get {
                return ResourceManager.GetString("DacSummaryMaternityAnswerNoLabel", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationSummarySickAndPaternityAnswerNoLabel {
            get {
                return ResourceManager.GetString("EnrichedActualizationSummarySickAndPaternityAnswerNoLabel", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationSummarySickAndMaternityAnswerNoLabel {
            get {
                return ResourceManager.GetString("EnrichedActualizationSummarySickAndMaternityAnswerNoLabel", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationSummaryDisabilityAnswerYesLabel {
            get {
                return ResourceManager.GetString("EnrichedActualizationSummaryDisabilityAnswerYesLabel", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationSummaryRetirementAnswerYesLabel {
            get {
                return ResourceManager.GetString("EnrichedActualizationSummaryRetirementAnswerYesLabel", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationSummaryDisabilityAnswerNoLabel {
            get {
                return ResourceManager.GetString("EnrichedActualizationSummaryDisabilityAnswerNoLabel", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationSummaryRetirementAnswerNoLabel {
            get {
                return ResourceManager.GetString("EnrichedActualizationSummaryRetirementAnswerNoLabel", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationSummaryDisabilityAndRetirementAnswerNoLabel {
            get {
                return ResourceManager.GetString("EnrichedActualizationSummaryDisabilityAndRetirementAnswerNoLabel", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationConfirmationTitle {
            get {
                return ResourceManager.GetString("EnrichedActualizationConfirmationTitle", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationConfirmationValidatedMessage {
            get {
                return ResourceManager.GetString("EnrichedActualizationConfirmationValidatedMessage", resourceCulture);
            }
        }
        
        public static string DacConfirmationEmailSentMessage {
            get {
                return ResourceManager.GetString("DacConfirmationEmailSentMessage", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationConfirmationMaintainedRegistrationMessage {
            get {
                return ResourceManager.GetString("EnrichedActualizationConfirmationMaintainedRegistrationMessage", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationConfirmationSuspendedRegistrationAdjective {
            get {
                return ResourceManager.GetString("EnrichedActualizationConfirmationSuspendedRegistrationAdjective", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationConfirmationSuspendedRegistrationMessage {
            get {
                return ResourceManager.GetString("EnrichedActualizationConfirmationSuspendedRegistrationMessage", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationConfirmationBlockedPaymentWithContactMessage {
            get {
                return ResourceManager.GetString("EnrichedActualizationConfirmationBlockedPaymentWithContactMessage", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationConfirmationBlockedPaymentWithoutContactMessage {
            get {
                return ResourceManager.GetString("EnrichedActualizationConfirmationBlockedPaymentWithoutContactMessage", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationConfirmationTemporaryPaymentMessage {
            get {
                return ResourceManager.GetString("EnrichedActualizationConfirmationTemporaryPaymentMessage", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationSummaryMaintainRegistrationAnswerYesLabel {
            get {
                return ResourceManager.GetString("EnrichedActualizationSummaryMaintainRegistrationAnswerYesLabel", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationSummaryMaintainRegistrationAnswerNoLabel {
            get {
                return ResourceManager.GetString("EnrichedActualizationSummaryMaintainRegistrationAnswerNoLabel", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationSummaryMaintainRegistrationDateAndReasonLabel {
            get {
                return ResourceManager.GetString("EnrichedActualizationSummaryMaintainRegistrationDateAndReasonLabel", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationSummaryMaintainRegistrationReasonReturnToWork {
            get {
                return ResourceManager.GetString("EnrichedActualizationSummaryMaintainRegistrationReasonReturnToWork", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationSummaryMaintainRegistrationReasonRetirement {
            get {
                return ResourceManager.GetString("EnrichedActualizationSummaryMaintainRegistrationReasonRetirement", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationSummaryMaintainRegistrationReasonOther {
            get {
                return ResourceManager.GetString("EnrichedActualizationSummaryMaintainRegistrationReasonOther", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationSummaryMaintainRegistrationStepTitle {
            get {
                return ResourceManager.GetString("EnrichedActualizationSummaryMaintainRegistrationStepTitle", resourceCulture);
            }
        }
        
        public static string ValterenDisconnectPopupTitle {
            get {
                return ResourceManager.GetString("ValterenDisconnectPopupTitle", resourceCulture);
            }
        }
        
        public static string ValterenDisconnectPopupMessage {
            get {
                return ResourceManager.GetString("ValterenDisconnectPopupMessage", resourceCulture);
            }
        }
        
        public static string ValterenDisconnectPopupEraseIDs {
            get {
                return ResourceManager.GetString("ValterenDisconnectPopupEraseIDs", resourceCulture);
            }
        }
        
        public static string ValterenDisconnectPopupDisconnect {
            get {
                return ResourceManager.GetString("ValterenDisconnectPopupDisconnect", resourceCulture);
            }
        }
        
        public static string PushPermissionPopupTitle {
            get {
                return ResourceManager.GetString("PushPermissionPopupTitle", resourceCulture);
            }
        }
        
        public static string PushPermissionPopupMessage {
            get {
                return ResourceManager.GetString("PushPermissionPopupMessage", resourceCulture);
            }
        }
        
        public static string PushPermissionPopupIgnore {
            get {
                return ResourceManager.GetString("PushPermissionPopupIgnore", resourceCulture);
            }
        }
        
        public static string PushPermissionPopupActivate {
            get {
                return ResourceManager.GetString("PushPermissionPopupActivate", resourceCulture);
            }
        }
        
        public static string DacMyJobSearchCategoriesHeader {
            get {
                return ResourceManager.GetString("DacMyJobSearchCategoriesHeader", resourceCulture);
            }
        }
        
        public static string DacMyJobSearchQuestionsHeader {
            get {
                return ResourceManager.GetString("DacMyJobSearchQuestionsHeader", resourceCulture);
            }
        }
        
        public static string DacMyJobSearchDetailsHeader {
            get {
                return ResourceManager.GetString("DacMyJobSearchDetailsHeader", resourceCulture);
            }
        }
        
        public static string DacMyJobSearchQuestionsPageValidateButtonLabel {
            get {
                return ResourceManager.GetString("DacMyJobSearchQuestionsPageValidateButtonLabel", resourceCulture);
            }
        }
        
        public static string DacMyJobSearchNoCompletedQuestionsLabel {
            get {
                return ResourceManager.GetString("DacMyJobSearchNoCompletedQuestionsLabel", resourceCulture);
            }
        }
        
        public static string DacMyJobSearchCompletedQuestionsLabel {
            get {
                return ResourceManager.GetString("DacMyJobSearchCompletedQuestionsLabel", resourceCulture);
            }
        }
        
        public static string DacMyJobSearchCompletedQuestionAccessibleLabel {
            get {
                return ResourceManager.GetString("DacMyJobSearchCompletedQuestionAccessibleLabel", resourceCulture);
            }
        }
        
        public static string DacMyJobSearchCompletedQuestionsAccessibleLabel {
            get {
                return ResourceManager.GetString("DacMyJobSearchCompletedQuestionsAccessibleLabel", resourceCulture);
            }
        }
        
        public static string DacMyJobSearchCategoriesPageValidateNoModificationButtonLabel {
            get {
                return ResourceManager.GetString("DacMyJobSearchCategoriesPageValidateNoModificationButtonLabel", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationBlockingErrorPopupTitle {
            get {
                return ResourceManager.GetString("EnrichedActualizationBlockingErrorPopupTitle", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationBlockingErrorPopupOkButton {
            get {
                return ResourceManager.GetString("EnrichedActualizationBlockingErrorPopupOkButton", resourceCulture);
            }
        }
        
        public static string DacConfirmationAttachmentTitle {
            get {
                return ResourceManager.GetString("DacConfirmationAttachmentTitle", resourceCulture);
            }
        }
        
        public static string DacConfirmationAttachmentAppTabLabel {
            get {
                return ResourceManager.GetString("DacConfirmationAttachmentAppTabLabel", resourceCulture);
            }
        }
        
        public static string DacConfirmationAttachmentPostTabLabel {
            get {
                return ResourceManager.GetString("DacConfirmationAttachmentPostTabLabel", resourceCulture);
            }
        }
        
        public static string DacConfirmationAttachmentJustificatoryLabel {
            get {
                return ResourceManager.GetString("DacConfirmationAttachmentJustificatoryLabel", resourceCulture);
            }
        }
        
        public static string DacConfirmationAttachmentUploadNowButton {
            get {
                return ResourceManager.GetString("DacConfirmationAttachmentUploadNowButton", resourceCulture);
            }
        }
        
        public static string DacConfirmationAttachmentUploadLaterButton {
            get {
                return ResourceManager.GetString("DacConfirmationAttachmentUploadLaterButton", resourceCulture);
            }
        }
        
        public static string DacConfirmationAttachmentUploadText {
            get {
                return ResourceManager.GetString("DacConfirmationAttachmentUploadText", resourceCulture);
            }
        }
        
        public static string DacConfirmationAddressLabel {
            get {
                return ResourceManager.GetString("DacConfirmationAddressLabel", resourceCulture);
            }
        }
        
        public static string DacConfirmationAttachmentIntroductionLabel {
            get {
                return ResourceManager.GetString("DacConfirmationAttachmentIntroductionLabel", resourceCulture);
            }
        }
        
        public static string DacAttachmentUploadTitle {
            get {
                return ResourceManager.GetString("DacAttachmentUploadTitle", resourceCulture);
            }
        }
        
        public static string DacAttachmentUploadUnavailablePopupTitle {
            get {
                return ResourceManager.GetString("DacAttachmentUploadUnavailablePopupTitle", resourceCulture);
            }
        }
        
        public static string DacAttachmentUploadUnavailablePopupMessage {
            get {
                return ResourceManager.GetString("DacAttachmentUploadUnavailablePopupMessage", resourceCulture);
            }
        }
        
        public static string DacAttachmentUploadUnavailablePopupOkButton {
            get {
                return ResourceManager.GetString("DacAttachmentUploadUnavailablePopupOkButton", resourceCulture);
            }
        }
        
        public static string DacConfirmationAttachmentDoneButton {
            get {
                return ResourceManager.GetString("DacConfirmationAttachmentDoneButton", resourceCulture);
            }
        }
        
        public static string DacConfirmationAttachmentLoginInfoText {
            get {
                return ResourceManager.GetString("DacConfirmationAttachmentLoginInfoText", resourceCulture);
            }
        }
        
        public static string DacConfirmationAttachmentLoginInfoAccessibilityText {
            get {
                return ResourceManager.GetString("DacConfirmationAttachmentLoginInfoAccessibilityText", resourceCulture);
            }
        }
        
        public static string DacMyOtherActionsPageTitle {
            get {
                return ResourceManager.GetString("DacMyOtherActionsPageTitle", resourceCulture);
            }
        }
        
        public static string DacMyOtherActionsContinueButtonLabel {
            get {
                return ResourceManager.GetString("DacMyOtherActionsContinueButtonLabel", resourceCulture);
            }
        }
        
        public static string DacMyOtherActionsQuestionTitle {
            get {
                return ResourceManager.GetString("DacMyOtherActionsQuestionTitle", resourceCulture);
            }
        }
        
        public static string DacMyOtherActionsQuestionLabel {
            get {
                return ResourceManager.GetString("DacMyOtherActionsQuestionLabel", resourceCulture);
            }
        }
        
        public static string DacMyOtherActionsQuestionSubLabel {
            get {
                return ResourceManager.GetString("DacMyOtherActionsQuestionSubLabel", resourceCulture);
            }
        }
        
        public static string DacMyOtherActionsTrustLevelTitle {
            get {
                return ResourceManager.GetString("DacMyOtherActionsTrustLevelTitle", resourceCulture);
            }
        }
        
        public static string DacMyOtherActionsTrustLevelLabel {
            get {
                return ResourceManager.GetString("DacMyOtherActionsTrustLevelLabel", resourceCulture);
            }
        }
        
        public static string DacMyOtherActionsInformationTwoQuestionsLabel {
            get {
                return ResourceManager.GetString("DacMyOtherActionsInformationTwoQuestionsLabel", resourceCulture);
            }
        }
        
        public static string DacMyOtherActionsInformationOneQuestionLabel {
            get {
                return ResourceManager.GetString("DacMyOtherActionsInformationOneQuestionLabel", resourceCulture);
            }
        }

        public static string DacMyOtherActionsConfidenceLevel1Label {
            get {
                return ResourceManager.GetString("DacMyOtherActionsConfidenceLevel1Label", resourceCulture);
            }
        }
        
        public static string DacMyOtherActionsConfidenceLevel2Label {
            get {
                return ResourceManager.GetString("DacMyOtherActionsConfidenceLevel2Label", resourceCulture);
            }
        }
        
        public static string DacMyOtherActionsConfidenceLevel3Label {
            get {
                return ResourceManager.GetString("DacMyOtherActionsConfidenceLevel3Label", resourceCulture);
            }
        }
        
        public static string DacMyOtherActionsConfidenceLevel4Label {
            get {
                return ResourceManager.GetString("DacMyOtherActionsConfidenceLevel4Label", resourceCulture);
            }
        }
        
        public static string DacMyOtherActionsConfidenceLevel5Label {
            get {
                return ResourceManager.GetString("DacMyOtherActionsConfidenceLevel5Label", resourceCulture);
            }
        }
        
        public static string DacMyOtherActionsConfidenceLevel6Label {
            get {
                return ResourceManager.GetString("DacMyOtherActionsConfidenceLevel6Label", resourceCulture);
            }
        }
        
        public static string DacLegalInformationsActualizationDate {
            get {
                return ResourceManager.GetString("DacLegalInformationsActualizationDate", resourceCulture);
            }
        }
        
        public static string DacStepsPageTitle {
            get {
                return ResourceManager.GetString("DacStepsPageTitle", resourceCulture);
            }
        }
        
        public static string DacMyActivitiesPageTitle {
            get {
                return ResourceManager.GetString("DacMyActivitiesPageTitle", resourceCulture);
            }
        }
        
        public static string DacMyJobSearchPageTitle {
            get {
                return ResourceManager.GetString("DacMyJobSearchPageTitle", resourceCulture);
            }
        }
        
        public static string DacSpecialSituationsPageTitle {
            get {
                return ResourceManager.GetString("DacSpecialSituationsPageTitle", resourceCulture);
            }
        }
        
        public static string DacMaintainRegistrationPageTitle {
            get {
                return ResourceManager.GetString("DacMaintainRegistrationPageTitle", resourceCulture);
            }
        }
        
        public static string DacSummaryPageTitle {
            get {
                return ResourceManager.GetString("DacSummaryPageTitle", resourceCulture);
            }
        }
        
        public static string DeclarationPeriodLabelMonthDisplayedInLetter {
            get {
                return ResourceManager.GetString("DeclarationPeriodLabelMonthDisplayedInLetter", resourceCulture);
            }
        }
        
        public static string DacConfirmationGetPdfButtonLabel {
            get {
                return ResourceManager.GetString("DacConfirmationGetPdfButtonLabel", resourceCulture);
            }
        }
        
        public static string DacConfirmationPdfFileName {
            get {
                return ResourceManager.GetString("DacConfirmationPdfFileName", resourceCulture);
            }
        }
        
        public static string DacConfirmationPdfNotDownloadedTitle {
            get {
                return ResourceManager.GetString("DacConfirmationPdfNotDownloadedTitle", resourceCulture);
            }
        }
        
        public static string DacConfirmationPdfNotDownloadedMessage {
            get {
                return ResourceManager.GetString("DacConfirmationPdfNotDownloadedMessage", resourceCulture);
            }
        }
        
        public static string DacConfirmationPdfNotDownloadedButton {
            get {
                return ResourceManager.GetString("DacConfirmationPdfNotDownloadedButton", resourceCulture);
            }
        }
        
        public static string DacSuggestionsPageTitle {
            get {
                return ResourceManager.GetString("DacSuggestionsPageTitle", resourceCulture);
            }
        }
        
        public static string DacSuggestionsContentTitleStart {
            get {
                return ResourceManager.GetString("DacSuggestionsContentTitleStart", resourceCulture);
            }
        }
        
        public static string DacSuggestionsContentTitleNbSuggestions {
            get {
                return ResourceManager.GetString("DacSuggestionsContentTitleNbSuggestions", resourceCulture);
            }
        }
        
        public static string DacSuggestionsContentTitleEnd {
            get {
                return ResourceManager.GetString("DacSuggestionsContentTitleEnd", resourceCulture);
            }
        }
        
        public static string DacSuggestionsContentTextWithoutDownload {
            get {
                return ResourceManager.GetString("DacSuggestionsContentTextWithoutDownload", resourceCulture);
            }
        }
        
        public static string DacSuggestionsContentTextWithDownload {
            get {
                return ResourceManager.GetString("DacSuggestionsContentTextWithDownload", resourceCulture);
            }
        }
        
        public static string DacSuggestionsButtonLabelWithoutDownload {
            get {
                return ResourceManager.GetString("DacSuggestionsButtonLabelWithoutDownload", resourceCulture);
            }
        }
        
        public static string DacSuggestionsButtonLabelWithDownload {
            get {
                return ResourceManager.GetString("DacSuggestionsButtonLabelWithDownload", resourceCulture);
            }
        }
        
        public static string DacSuggestionsButtonLaterLabel {
            get {
                return ResourceManager.GetString("DacSuggestionsButtonLaterLabel", resourceCulture);
            }
        }
        
        public static string HomeAppMyOffersUserEligibleDacNotAlreadyOwnTitle {
            get {
                return ResourceManager.GetString("HomeAppMyOffersUserEligibleDacNotAlreadyOwnTitle", resourceCulture);
            }
        }
        
        public static string HomeAppMyOffersUserEligibleDacNotAlreadyOwnLabel {
            get {
                return ResourceManager.GetString("HomeAppMyOffersUserEligibleDacNotAlreadyOwnLabel", resourceCulture);
            }
        }
        
        public static string HomeAppMyOffersUserEligibleDacNotAlreadyOwnButtonLabel {
            get {
                return ResourceManager.GetString("HomeAppMyOffersUserEligibleDacNotAlreadyOwnButtonLabel", resourceCulture);
            }
        }
        
        public static string HomeAppMyOffersUserEligibleDacAlreadyOwnTitle {
            get {
                return ResourceManager.GetString("HomeAppMyOffersUserEligibleDacAlreadyOwnTitle", resourceCulture);
            }
        }
        
        public static string HomeAppMyOffersUserEligibleDacAlreadyOwnLabel {
            get {
                return ResourceManager.GetString("HomeAppMyOffersUserEligibleDacAlreadyOwnLabel", resourceCulture);
            }
        }
        
        public static string HomeAppMyOffersUserEligibleDacAlreadyOwnButtonLabel {
            get {
                return ResourceManager.GetString("HomeAppMyOffersUserEligibleDacAlreadyOwnButtonLabel", resourceCulture);
            }
        }
        
        public static string HomeAppMyOffersUserNotEligibleDacNotAlreadyOwnTitle {
            get {
                return ResourceManager.GetString("HomeAppMyOffersUserNotEligibleDacNotAlreadyOwnTitle", resourceCulture);
            }
        }
        
        public static string HomeAppMyOffersUserNotEligibleDacNotAlreadyOwnLabel {
            get {
                return ResourceManager.GetString("HomeAppMyOffersUserNotEligibleDacNotAlreadyOwnLabel", resourceCulture);
            }
        }
        
        public static string HomeAppMyOffersUserNotEligibleDacNotAlreadyOwnButtonLabel {
            get {
                return ResourceManager.GetString("HomeAppMyOffersUserNotEligibleDacNotAlreadyOwnButtonLabel", resourceCulture);
            }
        }
        
        public static string HomeAppMyOffersUserNotEligibleDacAlreadyOwnTitle {
            get {
                return ResourceManager.GetString("HomeAppMyOffersUserNotEligibleDacAlreadyOwnTitle", resourceCulture);
            }
        }
        
        public static string HomeAppMyOffersUserNotEligibleDacAlreadyOwnLabel {
            get {
                return ResourceManager.GetString("HomeAppMyOffersUserNotEligibleDacAlreadyOwnLabel", resourceCulture);
            }
        }
        
        public static string HomeAppMyOffersUserNotEligibleDacAlreadyOwnButtonLabel {
            get {
                return ResourceManager.GetString("HomeAppMyOffersUserNotEligibleDacAlreadyOwnButtonLabel", resourceCulture);
            }
        }

        public static string HomeAppEventsNotAlreadyOwnTitle {
            get {
                return ResourceManager.GetString("HomeAppEventsNotAlreadyOwnTitle", resourceCulture);
            }
        }
        
        public static string HomeAppEventsNotAlreadyOwnLabel {
            get {
                return ResourceManager.GetString("HomeAppEventsNotAlreadyOwnLabel", resourceCulture);
            }
        }
        
        public static string HomeAppEventsNotAlreadyOwnButtonLabel {
            get {
                return ResourceManager.GetString("HomeAppEventsNotAlreadyOwnButtonLabel", resourceCulture);
            }
        }
        
        public static string HomeAppEventsAlreadyOwnTitle {
            get {
                return ResourceManager.GetString("HomeAppEventsAlreadyOwnTitle", resourceCulture);
            }
        }
        
        public static string HomeAppEventsAlreadyOwnLabel {
            get {
                return ResourceManager.GetString("HomeAppEventsAlreadyOwnLabel", resourceCulture);
            }
        }
        
        public static string HomeAppEventsAlreadyOwnButtonLabel {
            get {
                return ResourceManager.GetString("HomeAppEventsAlreadyOwnButtonLabel", resourceCulture);
            }
        }
        
        public static string DacConsultationDeclarationTitle {
            get {
                return ResourceManager.GetString("DacConsultationDeclarationTitle", resourceCulture);
            }
        }
        
        public static string DacConsultationDeclarationStateText {
            get {
                return ResourceManager.GetString("DacConsultationDeclarationStateText", resourceCulture);
            }
        }
        
        public static string DacConsultationDeclarationCloseButtonLabel {
            get {
                return ResourceManager.GetString("DacConsultationDeclarationCloseButtonLabel", resourceCulture);
            }
        }
        
        public static string DacConsultationDeclarationGetPdfButtonLabel {
            get {
                return ResourceManager.GetString("DacConsultationDeclarationGetPdfButtonLabel", resourceCulture);
            }
        }
        
        public static string ValterenMissingScopesPopupTitle {
            get {
                return ResourceManager.GetString("ValterenMissingScopesPopupTitle", resourceCulture);
            }
        }
        
        public static string ValterenMissingScopesPopupMessage {
            get {
                return ResourceManager.GetString("ValterenMissingScopesPopupMessage", resourceCulture);
            }
        }
        
        public static string ValterenMissingScopesPopupButton {
            get {
                return ResourceManager.GetString("ValterenMissingScopesPopupButton", resourceCulture);
            }
        }
        
        public static string AccountChoicePageTitle {
            get {
                return ResourceManager.GetString("AccountChoicePageTitle", resourceCulture);
            }
        }
        
        public static string AccountChoiceDescriptionLabel {
            get {
                return ResourceManager.GetString("AccountChoiceDescriptionLabel", resourceCulture);
            }
        }
        
        public static string AccountChoiceUseAnotherAccountLabel {
            get {
                return ResourceManager.GetString("AccountChoiceUseAnotherAccountLabel", resourceCulture);
            }
        }

        public static string DacMyJobSearchAttributeValidateButton {
            get {
                return ResourceManager.GetString("DacMyJobSearchAttributeValidateButton", resourceCulture);
            }
        }
        
        public static string DacMyJobSearchAttributeDeleteButton {
            get {
                return ResourceManager.GetString("DacMyJobSearchAttributeDeleteButton", resourceCulture);
            }
        }
        
        public static string DacMyJobSearchAttributeCancelButton {
            get {
                return ResourceManager.GetString("DacMyJobSearchAttributeCancelButton", resourceCulture);
            }
        }
        
        public static string DacMyJobSearchAttributeUpdateButton {
            get {
                return ResourceManager.GetString("DacMyJobSearchAttributeUpdateButton", resourceCulture);
            }
        }
        
        public static string DacMyJobSearchAttributeAddOnePageTitle {
            get {
                return ResourceManager.GetString("DacMyJobSearchAttributeAddOnePageTitle", resourceCulture);
            }
        }
        
        public static string DacMyJobSearchAttributeAddAllPageTitle {
            get {
                return ResourceManager.GetString("DacMyJobSearchAttributeAddAllPageTitle", resourceCulture);
            }
        }
        
        public static string DacMyJobSearchAttributeUpdateOnePageTitle {
            get {
                return ResourceManager.GetString("DacMyJobSearchAttributeUpdateOnePageTitle", resourceCulture);
            }
        }
        
        public static string DacMyJobSearchAttributeUpdateAllPageTitle {
            get {
                return ResourceManager.GetString("DacMyJobSearchAttributeUpdateAllPageTitle", resourceCulture);
            }
        }
        
        public static string DacMyJobSearchAttributeAddButtonLabel {
            get {
                return ResourceManager.GetString("DacMyJobSearchAttributeAddButtonLabel", resourceCulture);
            }
        }
        
        public static string DacMyJobSearchRequiredAttributeAddButtonLabel {
            get {
                return ResourceManager.GetString("DacMyJobSearchRequiredAttributeAddButtonLabel", resourceCulture);
            }
        }
        
        public static string DacMyJobSearchRequiredAttributePopupTitle {
            get {
                return ResourceManager.GetString("DacMyJobSearchRequiredAttributePopupTitle", resourceCulture);
            }
        }
    }
}
