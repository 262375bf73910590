namespace prinevio.Sources.Res {
    /// <summary>
    ///   Une classe de ressource fortement typée pour la recherche de chaînes localisées, etc.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder.
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez le fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    public partial class AppResources {
        
        public static string AuthFilterFailedAuthPopupTitle {
            get {
                return ResourceManager.GetString("AuthFilterFailedAuthPopupTitle", resourceCulture);
            }
        }
        
        public static string AuthFilterInvalidAuthModePopupMessage {
            get {
                return ResourceManager.GetString("AuthFilterInvalidAuthModePopupMessage", resourceCulture);
            }
        }
        
        public static string AuthFilterInvalidAuthModePopupOkButton {
            get {
                return ResourceManager.GetString("AuthFilterInvalidAuthModePopupOkButton", resourceCulture);
            }
        }
        
        public static string AuthFilterInvalidAuthModePopupTitle {
            get {
                return ResourceManager.GetString("AuthFilterInvalidAuthModePopupTitle", resourceCulture);
            }
        }

        public static string AuthModeSelectionCancelButtonText {
            get {
                return ResourceManager.GetString("AuthModeSelectionCancelButtonText", resourceCulture);
            }
        }
        
        public static string AuthModeSelectionFingerprintCancelPopupCancelButton {
            get {
                return ResourceManager.GetString("AuthModeSelectionFingerprintCancelPopupCancelButton", resourceCulture);
            }
        }
        
        public static string AuthModeSelectionFingerprintCancelPopupMessage {
            get {
                return ResourceManager.GetString("AuthModeSelectionFingerprintCancelPopupMessage", resourceCulture);
            }
        }
        
        public static string AuthModeSelectionFingerprintCancelPopupOkButton {
            get {
                return ResourceManager.GetString("AuthModeSelectionFingerprintCancelPopupOkButton", resourceCulture);
            }
        }
        
        public static string AuthModeSelectionFingerprintCancelPopupTitle {
            get {
                return ResourceManager.GetString("AuthModeSelectionFingerprintCancelPopupTitle", resourceCulture);
            }
        }
        
        public static string AuthModeSelectionFingerprintMainTextForFaceId {
            get {
                return ResourceManager.GetString("AuthModeSelectionFingerprintMainTextForFaceId", resourceCulture);
            }
        }
        
        public static string AuthModeSelectionFingerprintMainTextForFingerprint {
            get {
                return ResourceManager.GetString("AuthModeSelectionFingerprintMainTextForFingerprint", resourceCulture);
            }
        }
        
        public static string AuthModeSelectionFingerprintMainTextForTouchId {
            get {
                return ResourceManager.GetString("AuthModeSelectionFingerprintMainTextForTouchId", resourceCulture);
            }
        }
        
        public static string AuthModeSelectionFingerprintUseFaceIdButtonText {
            get {
                return ResourceManager.GetString("AuthModeSelectionFingerprintUseFaceIdButtonText", resourceCulture);
            }
        }
        
        public static string AuthModeSelectionFingerprintUseFingerprintButtonText {
            get {
                return ResourceManager.GetString("AuthModeSelectionFingerprintUseFingerprintButtonText", resourceCulture);
            }
        }
        
        public static string AuthModeSelectionFingerprintUsePinCodeButtonText {
            get {
                return ResourceManager.GetString("AuthModeSelectionFingerprintUsePinCodeButtonText", resourceCulture);
            }
        }
        
        public static string AuthModeSelectionFingerprintUseTouchIdButtonText {
            get {
                return ResourceManager.GetString("AuthModeSelectionFingerprintUseTouchIdButtonText", resourceCulture);
            }
        }
        
        public static string AuthModeSelectionPinCodeCancelPopupCancelButton {
            get {
                return ResourceManager.GetString("AuthModeSelectionPinCodeCancelPopupCancelButton", resourceCulture);
            }
        }
        
        public static string AuthModeSelectionPinCodeCancelPopupMessage {
            get {
                return ResourceManager.GetString("AuthModeSelectionPinCodeCancelPopupMessage", resourceCulture);
            }
        }
        
        public static string AuthModeSelectionPinCodeCancelPopupOkButton {
            get {
                return ResourceManager.GetString("AuthModeSelectionPinCodeCancelPopupOkButton", resourceCulture);
            }
        }
        
        public static string AuthModeSelectionPinCodeCancelPopupTitle {
            get {
                return ResourceManager.GetString("AuthModeSelectionPinCodeCancelPopupTitle", resourceCulture);
            }
        }
        
        public static string AuthModeSelectionPinCodeContinueButtonText {
            get {
                return ResourceManager.GetString("AuthModeSelectionPinCodeContinueButtonText", resourceCulture);
            }
        }
        
        public static string AuthModeSelectionPinCodeMainText {
            get {
                return ResourceManager.GetString("AuthModeSelectionPinCodeMainText", resourceCulture);
            }
        }
        
        public static string BackToWorkSimulatorButtonLabel {
            get {
                return ResourceManager.GetString("BackToWorkSimulatorButtonLabel", resourceCulture);
            }
        }
        
        public static string BackToWorkSimulatorDeclarationMonthlySalarySubLabel {
            get {
                return ResourceManager.GetString("BackToWorkSimulatorDeclarationMonthlySalarySubLabel", resourceCulture);
            }
        }
        
        public static string BackToWorkSimulatorDeclarationTitle {
            get {
                return ResourceManager.GetString("BackToWorkSimulatorDeclarationTitle", resourceCulture);
            }
        }
        
        public static string BackToWorkSimulatorDeclarationIntroductionLabel {
            get {
                return ResourceManager.GetString("BackToWorkSimulatorDeclarationIntroductionLabel", resourceCulture);
            }
        }
        
        public static string BackToWorkSimulatorSelectMonthLabel {
            get {
                return ResourceManager.GetString("BackToWorkSimulatorSelectMonthLabel", resourceCulture);
            }
        }
        
        public static string BackToWorkSimulatorDegressiveDateLabel {
            get {
                return ResourceManager.GetString("BackToWorkSimulatorDegressiveDateLabel", resourceCulture);
            }
        }
        
        public static string BackToWorkSimulatorDeclarationSalaryLabel {
            get {
                return ResourceManager.GetString("BackToWorkSimulatorDeclarationSalaryLabel", resourceCulture);
            }
        }
        
        public static string BackToWorkSimulationDeclarationSimulateButtonLabel {
            get {
                return ResourceManager.GetString("BackToWorkSimulationDeclarationSimulateButtonLabel", resourceCulture);
            }
        }
        
        public static string BackToWorkSimulatorResultPageTitle {
            get {
                return ResourceManager.GetString("BackToWorkSimulatorResultPageTitle", resourceCulture);
            }
        }
        
        public static string BackToWorkSimulatorResultCriteriaReminderLabel {
            get {
                return ResourceManager.GetString("BackToWorkSimulatorResultCriteriaReminderLabel", resourceCulture);
            }
        }
        
        public static string BackToWorkSimulatorResultMonthlyProfitCriteriaLabel {
            get {
                return ResourceManager.GetString("BackToWorkSimulatorResultMonthlyProfitCriteriaLabel", resourceCulture);
            }
        }
        
        public static string BackToWorkSimulatorResultSalaryCriteriaLabel {
            get {
                return ResourceManager.GetString("BackToWorkSimulatorResultSalaryCriteriaLabel", resourceCulture);
            }
        }
        
        public static string BackToWorkSimulatorResultLegalNoticeLabel {
            get {
                return ResourceManager.GetString("BackToWorkSimulatorResultLegalNoticeLabel", resourceCulture);
            }
        }
        
        public static string BackToWorkSimulatorResultEndButtonLabel {
            get {
                return ResourceManager.GetString("BackToWorkSimulatorResultEndButtonLabel", resourceCulture);
            }
        }
        
        public static string BackToWorkSimulatorResultError412ExplanationLabel {
            get {
                return ResourceManager.GetString("BackToWorkSimulatorResultError412ExplanationLabel", resourceCulture);
            }
        }
        
        public static string BackToWorkSimulatorResultEstimateAllocationLabel {
            get {
                return ResourceManager.GetString("BackToWorkSimulatorResultEstimateAllocationLabel", resourceCulture);
            }
        }
        
        public static string BackToWorkSimulatorResultEstimateRemainingBalanceLabel {
            get {
                return ResourceManager.GetString("BackToWorkSimulatorResultEstimateRemainingBalanceLabel", resourceCulture);
            }
        }
        
        public static string BackToWorkSimulatorResultDeductedFromAmountLabel {
            get {
                return ResourceManager.GetString("BackToWorkSimulatorResultDeductedFromAmountLabel", resourceCulture);
            }
        }
        
        public static string BackToWorkTipsButton {
            get {
                return ResourceManager.GetString("BackToWorkTipsButton", resourceCulture);
            }
        }
        
        public static string BackToWorkSimulatorResultCRCLabel {
            get {
                return ResourceManager.GetString("BackToWorkSimulatorResultCRCLabel", resourceCulture);
            }
        }
        
        public static string BackToWorkSimulatorResultCRDSLabel {
            get {
                return ResourceManager.GetString("BackToWorkSimulatorResultCRDSLabel", resourceCulture);
            }
        }
        
        public static string BackToWorkSimulatorResultCSGLabel {
            get {
                return ResourceManager.GetString("BackToWorkSimulatorResultCSGLabel", resourceCulture);
            }
        }
        
        public static string BackToWorkSimulatorResultDailyAllocationLabel {
            get {
                return ResourceManager.GetString("BackToWorkSimulatorResultDailyAllocationLabel", resourceCulture);
            }
        }
        
        public static string BackToWorkSimulatorResultRemainingBalanceForecastSubLabel {
            get {
                return ResourceManager.GetString("BackToWorkSimulatorResultRemainingBalanceForecastSubLabel", resourceCulture);
            }
        }
        
        public static string BackToWorkSimulatorResultRemainingBalanceLabel {
            get {
                return ResourceManager.GetString("BackToWorkSimulatorResultRemainingBalanceLabel", resourceCulture);
            }
        }
        
        public static string BackToWorkSimulatorResultWithholdingTaxLabel {
            get {
                return ResourceManager.GetString("BackToWorkSimulatorResultWithholdingTaxLabel", resourceCulture);
            }
        }
        
        public static string BackToWorkSimulatorServiceDisabledPopupButton {
            get {
                return ResourceManager.GetString("BackToWorkSimulatorServiceDisabledPopupButton", resourceCulture);
            }
        }
        
        public static string BackToWorkSimulatorServiceDisabledPopupMessage {
            get {
                return ResourceManager.GetString("BackToWorkSimulatorServiceDisabledPopupMessage", resourceCulture);
            }
        }
        
        public static string BackToWorkSimulatorServiceDisabledPopupTitle {
            get {
                return ResourceManager.GetString("BackToWorkSimulatorServiceDisabledPopupTitle", resourceCulture);
            }
        }
        
        public static string BreadCrumbTrailAccessibilityText {
            get {
                return ResourceManager.GetString("BreadCrumbTrailAccessibilityText", resourceCulture);
            }
        }
        
        public static string BreadCrumbTrailText {
            get {
                return ResourceManager.GetString("BreadCrumbTrailText", resourceCulture);
            }
        }

        public static string ButtonOK {
            get {
                return ResourceManager.GetString("ButtonOK", resourceCulture);
            }
        }
        
        public static string CalendarEventStatusUpdateClose_Description {
            get {
                return ResourceManager.GetString("CalendarEventStatusUpdateClose_Description", resourceCulture);
            }
        }
        
        public static string CalendarEventStatusUpdateClose_Title {
            get {
                return ResourceManager.GetString("CalendarEventStatusUpdateClose_Title", resourceCulture);
            }
        }
        
        public static string CalendarEventStatusUpdateOpen_Description {
            get {
                return ResourceManager.GetString("CalendarEventStatusUpdateOpen_Description", resourceCulture);
            }
        }
        
        public static string CalendarEventStatusUpdateOpen_Title {
            get {
                return ResourceManager.GetString("CalendarEventStatusUpdateOpen_Title", resourceCulture);
            }
        }
        
        public static string CalendarEventStatusUpdateToastMessage {
            get {
                return ResourceManager.GetString("CalendarEventStatusUpdateToastMessage", resourceCulture);
            }
        }

        public static string CandidateDashboardTitle {
            get {
                return ResourceManager.GetString("CandidateDashboardTitle", resourceCulture);
            }
        }
        
        public static string CandidateDashboardVisitPEWebsiteButton {
            get {
                return ResourceManager.GetString("CandidateDashboardVisitPEWebsiteButton", resourceCulture);
            }
        }
        
        public static string CGUHtmlBody {
            get {
                return ResourceManager.GetString("CGUHtmlBody", resourceCulture);
            }
        }

        public static string CguPageTitle {
            get {
                return ResourceManager.GetString("CguPageTitle", resourceCulture);
            }
        }
        
        public static string CGUTitle {
            get {
                return ResourceManager.GetString("CGUTitle", resourceCulture);
            }
        }

        public static string ChangeAuthModePopupCancelButton {
            get {
                return ResourceManager.GetString("ChangeAuthModePopupCancelButton", resourceCulture);
            }
        }
        
        public static string ChangeAuthModePopupChangeButton {
            get {
                return ResourceManager.GetString("ChangeAuthModePopupChangeButton", resourceCulture);
            }
        }
        
        public static string ChangeAuthModePopupMessage_FaceIdToPincode {
            get {
                return ResourceManager.GetString("ChangeAuthModePopupMessage_FaceIdToPincode", resourceCulture);
            }
        }
        
        public static string ChangeAuthModePopupMessage_FingerprintToPincode {
            get {
                return ResourceManager.GetString("ChangeAuthModePopupMessage_FingerprintToPincode", resourceCulture);
            }
        }
        
        public static string ChangeAuthModePopupMessage_PincodeToFaceId {
            get {
                return ResourceManager.GetString("ChangeAuthModePopupMessage_PincodeToFaceId", resourceCulture);
            }
        }
        
        public static string ChangeAuthModePopupMessage_PincodeToFingerprint {
            get {
                return ResourceManager.GetString("ChangeAuthModePopupMessage_PincodeToFingerprint", resourceCulture);
            }
        }
        
        public static string ChangeAuthModePopupMessage_PincodeToTouchId {
            get {
                return ResourceManager.GetString("ChangeAuthModePopupMessage_PincodeToTouchId", resourceCulture);
            }
        }
        
        public static string ChangeAuthModePopupMessage_TouchIdToPincode {
            get {
                return ResourceManager.GetString("ChangeAuthModePopupMessage_TouchIdToPincode", resourceCulture);
            }
        }
        
        public static string ChangeAuthModePopupTitle {
            get {
                return ResourceManager.GetString("ChangeAuthModePopupTitle", resourceCulture);
            }
        }

        public static string CivilityFemaleShortLabel {
            get {
                return ResourceManager.GetString("CivilityFemaleShortLabel", resourceCulture);
            }
        }
        
        public static string CivilityMaleShortLabel {
            get {
                return ResourceManager.GetString("CivilityMaleShortLabel", resourceCulture);
            }
        }

        public static string CompensationAllocationRequestContentLabel {
            get {
                return ResourceManager.GetString("CompensationAllocationRequestContentLabel", resourceCulture);
            }
        }
        
        public static string CompensationAllocationRequestNoInfosLabel {
            get {
                return ResourceManager.GetString("CompensationAllocationRequestNoInfosLabel", resourceCulture);
            }
        }
        
        public static string CompensationAllocationRequestServiceDisabled {
            get {
                return ResourceManager.GetString("CompensationAllocationRequestServiceDisabled", resourceCulture);
            }
        }
        
        public static string CompensationAllocationRequestServiceUnavailable {
            get {
                return ResourceManager.GetString("CompensationAllocationRequestServiceUnavailable", resourceCulture);
            }
        }
        
        public static string CompensationAllocationRequestTitle {
            get {
                return ResourceManager.GetString("CompensationAllocationRequestTitle", resourceCulture);
            }
        }
        
        public static string CompensationDebtsInitialAmountLabel {
            get {
                return ResourceManager.GetString("CompensationDebtsInitialAmountLabel", resourceCulture);
            }
        }
        
        public static string CompensationDebtsLabel {
            get {
                return ResourceManager.GetString("CompensationDebtsLabel", resourceCulture);
            }
        }
        
        public static string CompensationDebtsResultedAmountLabel {
            get {
                return ResourceManager.GetString("CompensationDebtsResultedAmountLabel", resourceCulture);
            }
        }
        
        public static string CompensationDebtsServiceDisabledPopupButton {
            get {
                return ResourceManager.GetString("CompensationDebtsServiceDisabledPopupButton", resourceCulture);
            }
        }
        
        public static string CompensationDebtsServiceDisabledPopupMessage {
            get {
                return ResourceManager.GetString("CompensationDebtsServiceDisabledPopupMessage", resourceCulture);
            }
        }
        
        public static string CompensationDebtsServiceDisabledPopupTitle {
            get {
                return ResourceManager.GetString("CompensationDebtsServiceDisabledPopupTitle", resourceCulture);
            }
        }
        
        public static string CompensationDebtsShowDetailLabel {
            get {
                return ResourceManager.GetString("CompensationDebtsShowDetailLabel", resourceCulture);
            }
        }
        
        public static string CompensationDebtsTitle {
            get {
                return ResourceManager.GetString("CompensationDebtsTitle", resourceCulture);
            }
        }
        
        public static string CompensationDebtsUpdateDateLabel {
            get {
                return ResourceManager.GetString("CompensationDebtsUpdateDateLabel", resourceCulture);
            }
        }
        
        public static string CompensationDetailLoginButton {
            get {
                return ResourceManager.GetString("CompensationDetailLoginButton", resourceCulture);
            }
        }
        
        public static string CompensationDetailLoginLabel {
            get {
                return ResourceManager.GetString("CompensationDetailLoginLabel", resourceCulture);
            }
        }
        
        public static string CompensationDetailTitle {
            get {
                return ResourceManager.GetString("CompensationDetailTitle", resourceCulture);
            }
        }
        
        public static string CompensationExtensionDurationMessage {
            get {
                return ResourceManager.GetString("CompensationExtensionDurationMessage", resourceCulture);
            }
        }
        
        public static string CompensationIndemnisationTitle {
            get {
                return ResourceManager.GetString("CompensationIndemnisationTitle", resourceCulture);
            }
        }
        
        public static string CompensationMissingDataMessageLabel {
            get {
                return ResourceManager.GetString("CompensationMissingDataMessageLabel", resourceCulture);
            }
        }
        
        public static string CompensationMonthlyAmount {
            get {
                return ResourceManager.GetString("CompensationMonthlyAmount", resourceCulture);
            }
        }
        
        public static string CompensationMonthlyIndemnityTitle {
            get {
                return ResourceManager.GetString("CompensationMonthlyIndemnityTitle", resourceCulture);
            }
        }
        
        public static string CompensationMonthlyMessage {
            get {
                return ResourceManager.GetString("CompensationMonthlyMessage", resourceCulture);
            }
        }
        
        public static string CompensationMonthlyMessagePassed {
            get {
                return ResourceManager.GetString("CompensationMonthlyMessagePassed", resourceCulture);
            }
        }
        
        public static string CompensationNoInfosLabel {
            get {
                return ResourceManager.GetString("CompensationNoInfosLabel", resourceCulture);
            }
        }
        
        public static string CompensationPaymentHistoricLabel {
            get {
                return ResourceManager.GetString("CompensationPaymentHistoricLabel", resourceCulture);
            }
        }

        public static string CompensationPaymentsAllocationAmountLabel {
            get {
                return ResourceManager.GetString("CompensationPaymentsAllocationAmountLabel", resourceCulture);
            }
        }
        
        public static string CompensationPaymentsHelpAmountLabel {
            get {
                return ResourceManager.GetString("CompensationPaymentsHelpAmountLabel", resourceCulture);
            }
        }
        
        public static string CompensationPaymentsHelpPopupCloseButton {
            get {
                return ResourceManager.GetString("CompensationPaymentsHelpPopupCloseButton", resourceCulture);
            }
        }
        
        public static string CompensationPaymentsHelpPopupDepersonalizedRateMessage {
            get {
                return ResourceManager.GetString("CompensationPaymentsHelpPopupDepersonalizedRateMessage", resourceCulture);
            }
        }
        
        public static string CompensationPaymentsHelpPopupFlatRateMessage {
            get {
                return ResourceManager.GetString("CompensationPaymentsHelpPopupFlatRateMessage", resourceCulture);
            }
        }
        
        public static string CompensationPaymentsHelpPopupGoToAttestationsButton {
            get {
                return ResourceManager.GetString("CompensationPaymentsHelpPopupGoToAttestationsButton", resourceCulture);
            }
        }
        
        public static string CompensationPaymentsHelpPopupMultipleOrUnknownMessage {
            get {
                return ResourceManager.GetString("CompensationPaymentsHelpPopupMultipleOrUnknownMessage", resourceCulture);
            }
        }
        
        public static string CompensationPaymentsHelpPopupNotConcernedMessage {
            get {
                return ResourceManager.GetString("CompensationPaymentsHelpPopupNotConcernedMessage", resourceCulture);
            }
        }
        
        public static string CompensationPaymentsHelpPopupPersonalizedRateMessage {
            get {
                return ResourceManager.GetString("CompensationPaymentsHelpPopupPersonalizedRateMessage", resourceCulture);
            }
        }
        
        public static string CompensationPaymentsHelpPopupTitle {
            get {
                return ResourceManager.GetString("CompensationPaymentsHelpPopupTitle", resourceCulture);
            }
        }
        
        public static string CompensationPaymentsNoWithholdingTaxInfoLabel {
            get {
                return ResourceManager.GetString("CompensationPaymentsNoWithholdingTaxInfoLabel", resourceCulture);
            }
        }
        
        public static string CompensationPaymentsWithholdingTaxInfoLabel {
            get {
                return ResourceManager.GetString("CompensationPaymentsWithholdingTaxInfoLabel", resourceCulture);
            }
        }
        
        public static string CompensationPaymentsWithholdingTaxNoRateInfoLabel {
            get {
                return ResourceManager.GetString("CompensationPaymentsWithholdingTaxNoRateInfoLabel", resourceCulture);
            }
        }
        
        public static string CompensationPaymentsNoHistoricMessage {
            get {
                return ResourceManager.GetString("CompensationPaymentsNoHistoricMessage", resourceCulture);
            }
        }
        
        public static string CompensationPaymentsOtherAmountLabel {
            get {
                return ResourceManager.GetString("CompensationPaymentsOtherAmountLabel", resourceCulture);
            }
        }
        
        public static string CompensationPaymentsRetainAmountLabel {
            get {
                return ResourceManager.GetString("CompensationPaymentsRetainAmountLabel", resourceCulture);
            }
        }
        
        public static string CompensationPaymentsServiceDisabledPopupButton {
            get {
                return ResourceManager.GetString("CompensationPaymentsServiceDisabledPopupButton", resourceCulture);
            }
        }
        
        public static string CompensationPaymentsServiceDisabledPopupMessage {
            get {
                return ResourceManager.GetString("CompensationPaymentsServiceDisabledPopupMessage", resourceCulture);
            }
        }
        
        public static string CompensationPaymentsServiceDisabledPopupTitle {
            get {
                return ResourceManager.GetString("CompensationPaymentsServiceDisabledPopupTitle", resourceCulture);
            }
        }
        
        public static string CompensationPaymentsTitle {
            get {
                return ResourceManager.GetString("CompensationPaymentsTitle", resourceCulture);
            }
        }
        
        public static string CompensationPaymentsTotalLabel {
            get {
                return ResourceManager.GetString("CompensationPaymentsTotalLabel", resourceCulture);
            }
        }
        
        public static string CompensationPendingTitle {
            get {
                return ResourceManager.GetString("CompensationPendingTitle", resourceCulture);
            }
        }
        
        public static string CompensationReliquatTitle {
            get {
                return ResourceManager.GetString("CompensationReliquatTitle", resourceCulture);
            }
        }
        
        public static string CompensationRemainingDuration {
            get {
                return ResourceManager.GetString("CompensationRemainingDuration", resourceCulture);
            }
        }
        
        public static string CompensationRemainingEndDateDescription {
            get {
                return ResourceManager.GetString("CompensationRemainingEndDateDescription", resourceCulture);
            }
        }
        
        public static string CompensationRemainingHelpPopupButton {
            get {
                return ResourceManager.GetString("CompensationRemainingHelpPopupButton", resourceCulture);
            }
        }
        
        public static string CompensationRemainingHelpPopupMessage {
            get {
                return ResourceManager.GetString("CompensationRemainingHelpPopupMessage", resourceCulture);
            }
        }
        
        public static string CompensationRemainingHelpPopupMessageEndDateIS {
            get {
                return ResourceManager.GetString("CompensationRemainingHelpPopupMessageEndDateIS", resourceCulture);
            }
        }
        
        public static string CompensationRemainingHelpPopupTitle {
            get {
                return ResourceManager.GetString("CompensationRemainingHelpPopupTitle", resourceCulture);
            }
        }
        
        public static string CompensationRemainingMessage {
            get {
                return ResourceManager.GetString("CompensationRemainingMessage", resourceCulture);
            }
        }
        
        public static string CompensationServiceDisabled {
            get {
                return ResourceManager.GetString("CompensationServiceDisabled", resourceCulture);
            }
        }
        
        public static string CompensationServiceDisabledMessage {
            get {
                return ResourceManager.GetString("CompensationServiceDisabledMessage", resourceCulture);
            }
        }
        
        public static string CompensationServiceDisabledTitle {
            get {
                return ResourceManager.GetString("CompensationServiceDisabledTitle", resourceCulture);
            }
        }
        
        public static string CompensationServiceUnavailable {
            get {
                return ResourceManager.GetString("CompensationServiceUnavailable", resourceCulture);
            }
        }
        
        public static string CompensationServiceUnavailableMessage {
            get {
                return ResourceManager.GetString("CompensationServiceUnavailableMessage", resourceCulture);
            }
        }
        
        public static string CompensationServiceUnavailableTitle {
            get {
                return ResourceManager.GetString("CompensationServiceUnavailableTitle", resourceCulture);
            }
        }
        
        public static string CompensationSuspendedMessage {
            get {
                return ResourceManager.GetString("CompensationSuspendedMessage", resourceCulture);
            }
        }

        public static string ConnectedStatusBar_DE_DraftNotSent {
            get {
                return ResourceManager.GetString("ConnectedStatusBar_DE_DraftNotSent", resourceCulture);
            }
        }
        
        public static string ConnectedStatusBar_DE_DraftSent {
            get {
                return ResourceManager.GetString("ConnectedStatusBar_DE_DraftSent", resourceCulture);
            }
        }
        
        public static string ConnectedStatusBar_DE_Registered {
            get {
                return ResourceManager.GetString("ConnectedStatusBar_DE_Registered", resourceCulture);
            }
        }
        
        public static string ConnectedStatusBar_Removed {
            get {
                return ResourceManager.GetString("ConnectedStatusBar_Removed", resourceCulture);
            }
        }
        
        public static string ConnectedStatusBar_RemovedDraftNotSent {
            get {
                return ResourceManager.GetString("ConnectedStatusBar_RemovedDraftNotSent", resourceCulture);
            }
        }
        
        public static string ConnectedStatusBar_RemovedDraftSent {
            get {
                return ResourceManager.GetString("ConnectedStatusBar_RemovedDraftSent", resourceCulture);
            }
        }

        public static string ConnexionButtonLabel {
            get {
                return ResourceManager.GetString("ConnexionButtonLabel", resourceCulture);
            }
        }
        
        public static string ConnexionErrorPostcodeMessage {
            get {
                return ResourceManager.GetString("ConnexionErrorPostcodeMessage", resourceCulture);
            }
        }
        
        public static string ConnexionIdentifiantLabel {
            get {
                return ResourceManager.GetString("ConnexionIdentifiantLabel", resourceCulture);
            }
        }
        
        public static string ConnexionLabelHeader {
            get {
                return ResourceManager.GetString("ConnexionLabelHeader", resourceCulture);
            }
        }
        
        public static string ConnexionPasswordLabel {
            get {
                return ResourceManager.GetString("ConnexionPasswordLabel", resourceCulture);
            }
        }
        
        public static string ConnexionPostcodeLabel {
            get {
                return ResourceManager.GetString("ConnexionPostcodeLabel", resourceCulture);
            }
        }
        
        public static string ConnexionText {
            get {
                return ResourceManager.GetString("ConnexionText", resourceCulture);
            }
        }

        public static string DashboardMessageForCandidate {
            get {
                return ResourceManager.GetString("DashboardMessageForCandidate", resourceCulture);
            }
        }
        
        public static string DashboardMessageForCandidateWithDraftNotSent {
            get {
                return ResourceManager.GetString("DashboardMessageForCandidateWithDraftNotSent", resourceCulture);
            }
        }
        
        public static string DashboardMessageForCandidateWithDraftSent {
            get {
                return ResourceManager.GetString("DashboardMessageForCandidateWithDraftSent", resourceCulture);
            }
        }

        public static string DaysLongLabel {
            get {
                return ResourceManager.GetString("DaysLongLabel", resourceCulture);
            }
        }
        
        public static string DaysShortLabel {
            get {
                return ResourceManager.GetString("DaysShortLabel", resourceCulture);
            }
        }

        public static string DeclarationPeriodLabel {
            get {
                return ResourceManager.GetString("DeclarationPeriodLabel", resourceCulture);
            }
        }

        public static string DefaultPdfErrorPopupMessage {
            get {
                return ResourceManager.GetString("DefaultPdfErrorPopupMessage", resourceCulture);
            }
        }
        
        public static string DefaultPdfErrorPopupOkButton {
            get {
                return ResourceManager.GetString("DefaultPdfErrorPopupOkButton", resourceCulture);
            }
        }
        
        public static string DefaultPdfErrorPopupTitle {
            get {
                return ResourceManager.GetString("DefaultPdfErrorPopupTitle", resourceCulture);
            }
        }

        public static string DeleteButtonLabel {
            get {
                return ResourceManager.GetString("DeleteButtonLabel", resourceCulture);
            }
        }

        public static string DocumentScannerCaptureAutoModeText {
            get {
                return ResourceManager.GetString("DocumentScannerCaptureAutoModeText", resourceCulture);
            }
        }
        
        public static string DocumentScannerCaptureManualModeText {
            get {
                return ResourceManager.GetString("DocumentScannerCaptureManualModeText", resourceCulture);
            }
        }
        
        public static string DocumentScannerCloseAccessibleName {
            get {
                return ResourceManager.GetString("DocumentScannerCloseAccessibleName", resourceCulture);
            }
        }
        
        public static string DocumentScannerConfirmText {
            get {
                return ResourceManager.GetString("DocumentScannerConfirmText", resourceCulture);
            }
        }
        
        public static string DocumentScannerFlashAutoAccessibleName {
            get {
                return ResourceManager.GetString("DocumentScannerFlashAutoAccessibleName", resourceCulture);
            }
        }
        
        public static string DocumentScannerFlashOffAccessibleName {
            get {
                return ResourceManager.GetString("DocumentScannerFlashOffAccessibleName", resourceCulture);
            }
        }
        
        public static string DocumentScannerFlashTorchAccessibleName {
            get {
                return ResourceManager.GetString("DocumentScannerFlashTorchAccessibleName", resourceCulture);
            }
        }
        
        public static string DocumentScannerManualButtonAccessibilityName {
            get {
                return ResourceManager.GetString("DocumentScannerManualButtonAccessibilityName", resourceCulture);
            }
        }
        
        public static string DocumentScannerOverlayCaptureText {
            get {
                return ResourceManager.GetString("DocumentScannerOverlayCaptureText", resourceCulture);
            }
        }
        
        public static string DocumentScannerOverlayResearchText {
            get {
                return ResourceManager.GetString("DocumentScannerOverlayResearchText", resourceCulture);
            }
        }
        
        public static string DocumentScannerOverlayStabilizeText {
            get {
                return ResourceManager.GetString("DocumentScannerOverlayStabilizeText", resourceCulture);
            }
        }
        
        public static string DocumentScannerPreviewCancelText {
            get {
                return ResourceManager.GetString("DocumentScannerPreviewCancelText", resourceCulture);
            }
        }
        
        public static string DocumentScannerPreviewRestoreText {
            get {
                return ResourceManager.GetString("DocumentScannerPreviewRestoreText", resourceCulture);
            }
        }
        
        public static string DocumentScannerPreviewOptimizeText {
            get {
                return ResourceManager.GetString("DocumentScannerPreviewOptimizeText", resourceCulture);
            }
        }
        
        public static string DocumentScannerProcessingLoadingText {
            get {
                return ResourceManager.GetString("DocumentScannerProcessingLoadingText", resourceCulture);
            }
        }
    }
}
