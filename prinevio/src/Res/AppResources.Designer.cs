namespace prinevio.Sources.Res {
    /// <summary>
    ///   Une classe de ressource fortement typée destinée, entre autres, à la consultation des chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public partial class AppResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal AppResources() {
        }
        
        /// <summary>
        ///   Retourne l'instance de ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("prinevio.Sources.Res.AppResources", typeof(AppResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Remplace la propriété CurrentUICulture du thread actuel pour toutes
        ///   les recherches de ressources à l'aide de cette classe de ressource fortement typée.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string NetworkErrorPopupTitle {
            get {
                return ResourceManager.GetString("NetworkErrorPopupTitle", resourceCulture);
            }
        }
        
        public static string NetworkErrorPopupDefaultMessage {
            get {
                return ResourceManager.GetString("NetworkErrorPopupDefaultMessage", resourceCulture);
            }
        }
        
        public static string NoNetworkAvailablePopupMessage {
            get {
                return ResourceManager.GetString("NoNetworkAvailablePopupMessage", resourceCulture);
            }
        }
        
        public static string RedirectionErrorPopupMessage {
            get {
                return ResourceManager.GetString("RedirectionErrorPopupMessage", resourceCulture);
            }
        }
        
        public static string ClientOrServerErrorPopupMessage {
            get {
                return ResourceManager.GetString("ClientOrServerErrorPopupMessage", resourceCulture);
            }
        }
        
        public static string ServerErrorPopupMessage {
            get {
                return ResourceManager.GetString("ServerErrorPopupMessage", resourceCulture);
            }
        }
        
        public static string ServiceUnavailableErrorPopupMessage {
            get {
                return ResourceManager.GetString("ServiceUnavailableErrorPopupMessage", resourceCulture);
            }
        }
        
        public static string TimeoutErrorPopupMessage {
            get {
                return ResourceManager.GetString("TimeoutErrorPopupMessage", resourceCulture);
            }
        }
        
        public static string Retry {
            get {
                return ResourceManager.GetString("Retry", resourceCulture);
            }
        }
        
        public static string Cancel {
            get {
                return ResourceManager.GetString("Cancel", resourceCulture);
            }
        }
        
        public static string Ok {
            get {
                return ResourceManager.GetString("Ok", resourceCulture);
            }
        }
        
        public static string PopupAppUpdateAvailableTitle {
            get {
                return ResourceManager.GetString("PopupAppUpdateAvailableTitle", resourceCulture);
            }
        }
        
        public static string PopupAppUpdateAvailableMessage {
            get {
                return ResourceManager.GetString("PopupAppUpdateAvailableMessage", resourceCulture);
            }
        }
        
        public static string PopupAppUpdateNeededTitle {
            get {
                return ResourceManager.GetString("PopupAppUpdateNeededTitle", resourceCulture);
            }
        }
        
        public static string PopupAppUpdateNeededMessage {
            get {
                return ResourceManager.GetString("PopupAppUpdateNeededMessage", resourceCulture);
            }
        }
        
        public static string PopupAppUpdateLinkButton {
            get {
                return ResourceManager.GetString("PopupAppUpdateLinkButton", resourceCulture);
            }
        }
        
        public static string PopupAppUpdateCancelButton {
            get {
                return ResourceManager.GetString("PopupAppUpdateCancelButton", resourceCulture);
            }
        }
        
        public static string Loading {
            get {
                return ResourceManager.GetString("Loading", resourceCulture);
            }
        }
        
        public static string PopupGotoSystemParametersButton {
            get {
                return ResourceManager.GetString("PopupGotoSystemParametersButton", resourceCulture);
            }
        }
        
        public static string PopupDontGotoSystemParametersButton {
            get {
                return ResourceManager.GetString("PopupDontGotoSystemParametersButton", resourceCulture);
            }
        }
        
        public static string GPSAuthorizationRequiredMessage {
            get {
                return ResourceManager.GetString("GPSAuthorizationRequiredMessage", resourceCulture);
            }
        }
        
        public static string GPSAuthorizationRequiredTitle {
            get {
                return ResourceManager.GetString("GPSAuthorizationRequiredTitle", resourceCulture);
            }
        }
        
        public static string GPSErrorMessage {
            get {
                return ResourceManager.GetString("GPSErrorMessage", resourceCulture);
            }
        }
        
        public static string GPSErrorTitle {
            get {
                return ResourceManager.GetString("GPSErrorTitle", resourceCulture);
            }
        }
        
        public static string GPSAcquiring {
            get {
                return ResourceManager.GetString("GPSAcquiring", resourceCulture);
            }
        }
        
        public static string GPSRetryTitle {
            get {
                return ResourceManager.GetString("GPSRetryTitle", resourceCulture);
            }
        }
        
        public static string GPSRetryMessage {
            get {
                return ResourceManager.GetString("GPSRetryMessage", resourceCulture);
            }
        }
        
        public static string GPSRetryConfirmButton {
            get {
                return ResourceManager.GetString("GPSRetryConfirmButton", resourceCulture);
            }
        }
        
        public static string PopupPermissionNotAllowedMessage {
            get {
                return ResourceManager.GetString("PopupPermissionNotAllowedMessage", resourceCulture);
            }
        }
        
        public static string PopupPermissionNotAllowedTitle {
            get {
                return ResourceManager.GetString("PopupPermissionNotAllowedTitle", resourceCulture);
            }
        }
        
        public static string PopupPermissionExplainPopupButton {
            get {
                return ResourceManager.GetString("PopupPermissionExplainPopupButton", resourceCulture);
            }
        }
        
        public static string NoPdfViewerPopupTitle {
            get {
                return ResourceManager.GetString("NoPdfViewerPopupTitle", resourceCulture);
            }
        }
        
        public static string NoPdfViewerPopupMessage {
            get {
                return ResourceManager.GetString("NoPdfViewerPopupMessage", resourceCulture);
            }
        }
        
        public static string NoPdfViewerPopupPlayStoreButton {
            get {
                return ResourceManager.GetString("NoPdfViewerPopupPlayStoreButton", resourceCulture);
            }
        }
        
        public static string ___NOKEY__c_est_dans_le_plist_ {
            get {
                return ResourceManager.GetString("//NOKEY (c\'est dans le plist)", resourceCulture);
            }
        }
        
        public static string AccessibilityAddPeriod {
            get {
                return ResourceManager.GetString("AccessibilityAddPeriod", resourceCulture);
            }
        }
        
        public static string AccessibilityAddToCalendar {
            get {
                return ResourceManager.GetString("AccessibilityAddToCalendar", resourceCulture);
            }
        }
        
        public static string AccessibilityBack {
            get {
                return ResourceManager.GetString("AccessibilityBack", resourceCulture);
            }
        }
        
        public static string AccessibilityClose {
            get {
                return ResourceManager.GetString("AccessibilityClose", resourceCulture);
            }
        }
        
        public static string AccessibilityDelete {
            get {
                return ResourceManager.GetString("AccessibilityDelete", resourceCulture);
            }
        }
        
        public static string AccessibilityFilter {
            get {
                return ResourceManager.GetString("AccessibilityFilter", resourceCulture);
            }
        }
        
        public static string AccessibilityHelp {
            get {
                return ResourceManager.GetString("AccessibilityHelp", resourceCulture);
            }
        }
        
        public static string AccessibilityInformation {
            get {
                return ResourceManager.GetString("AccessibilityInformation", resourceCulture);
            }
        }
        
        public static string AccessibilitySeldeToUrl {
            get {
                return ResourceManager.GetString("AccessibilitySeldeToUrl", resourceCulture);
            }
        }
        
        public static string AccessibilityOupsGouvUrl {
            get {
                return ResourceManager.GetString("AccessibilityOupsGouvUrl", resourceCulture);
            }
        }
        
        public static string AgentAdvicesNoMailWarningText {
            get {
                return ResourceManager.GetString("AgentAdvicesNoMailWarningText", resourceCulture);
            }
        }
        
        public static string AgentEmailBody {
            get {
                return ResourceManager.GetString("AgentEmailBody", resourceCulture);
            }
        }
        
        public static string AgentEmailCompensationSubject {
            get {
                return ResourceManager.GetString("AgentEmailCompensationSubject", resourceCulture);
            }
        }
        
        public static string AgentEmailSubject {
            get {
                return ResourceManager.GetString("AgentEmailSubject", resourceCulture);
            }
        }
        
        public static string AgentMailCompensationSubjectTitle {
            get {
                return ResourceManager.GetString("AgentMailCompensationSubjectTitle", resourceCulture);
            }
        }
        
        public static string AgentMailOthersSubjectTitle {
            get {
                return ResourceManager.GetString("AgentMailOthersSubjectTitle", resourceCulture);
            }
        }
        
        public static string AgentPageTitle {
            get {
                return ResourceManager.GetString("AgentPageTitle", resourceCulture);
            }
        }
        
        public static string AgentNoAgentSubtitle {
            get {
                return ResourceManager.GetString("AgentNoAgentSubtitle", resourceCulture);
            }
        }
        
        public static string AgentSendMailButtonLabel {
            get {
                return ResourceManager.GetString("AgentSendMailButtonLabel", resourceCulture);
            }
        }
        
        public static string AgentNoAgentLabel {
            get {
                return ResourceManager.GetString("AgentNoAgentLabel", resourceCulture);
            }
        }
        
        public static string AgentMailPageTitle {
            get {
                return ResourceManager.GetString("AgentMailPageTitle", resourceCulture);
            }
        }
        
        public static string AgentMailQuestionText {
            get {
                return ResourceManager.GetString("AgentMailQuestionText", resourceCulture);
            }
        }
        
        public static string AgentMailInfoBlockTitle {
            get {
                return ResourceManager.GetString("AgentMailInfoBlockTitle", resourceCulture);
            }
        }
        
        public static string AgentMailBlockFirstInfo {
            get {
                return ResourceManager.GetString("AgentMailBlockFirstInfo", resourceCulture);
            }
        }
        
        public static string AgentMailBlockSecondInfo {
            get {
                return ResourceManager.GetString("AgentMailBlockSecondInfo", resourceCulture);
            }
        }
        
        public static string AllocationRequestDecisionAcceptedAmountLabel {
            get {
                return ResourceManager.GetString("AllocationRequestDecisionAcceptedAmountLabel", resourceCulture);
            }
        }
        
        public static string AllocationRequestDecisionAcceptedIsDetailLabel {
            get {
                return ResourceManager.GetString("AllocationRequestDecisionAcceptedIsDetailLabel", resourceCulture);
            }
        }
        
        public static string AllocationRequestDecisionAcceptedLabel {
            get {
                return ResourceManager.GetString("AllocationRequestDecisionAcceptedLabel", resourceCulture);
            }
        }
        
        public static string AllocationRequestDecisionAcceptedRgDetailDayLabel {
            get {
                return ResourceManager.GetString("AllocationRequestDecisionAcceptedRgDetailDayLabel", resourceCulture);
            }
        }
        
        public static string AllocationRequestDecisionAcceptedRgDetailLabel {
            get {
                return ResourceManager.GetString("AllocationRequestDecisionAcceptedRgDetailLabel", resourceCulture);
            }
        }
        
        public static string AllocationRequestDecisionAcceptedDegressiveDetailLabel {
            get {
                return ResourceManager.GetString("AllocationRequestDecisionAcceptedDegressiveDetailLabel", resourceCulture);
            }
        }
        
        public static string AllocationRequestDecisionRejectedLabel {
            get {
                return ResourceManager.GetString("AllocationRequestDecisionRejectedLabel", resourceCulture);
            }
        }
        
        public static string AllocationRequestDegressiveFullRateStartDateLabel {
            get {
                return ResourceManager.GetString("AllocationRequestDegressiveFullRateStartDateLabel", resourceCulture);
            }
        }
        
        public static string AllocationRequestDegressiveReducedRateLine1Label {
            get {
                return ResourceManager.GetString("AllocationRequestDegressiveReducedRateLine1Label", resourceCulture);
            }
        }
        
        public static string AllocationRequestDegressiveAmountLabel {
            get {
                return ResourceManager.GetString("AllocationRequestDegressiveAmountLabel", resourceCulture);
            }
        }
        
        public static string AllocationRequestDegressiveDurationLabel {
            get {
                return ResourceManager.GetString("AllocationRequestDegressiveDurationLabel", resourceCulture);
            }
        }
        
        public static string AllocationRequestDetailInformationsContent1Ligne1 {
            get {
                return ResourceManager.GetString("AllocationRequestDetailInformationsContent1Ligne1", resourceCulture);
            }
        }
        
        public static string AllocationRequestDetailInformationsContent2 {
            get {
                return ResourceManager.GetString("AllocationRequestDetailInformationsContent2", resourceCulture);
            }
        }
        
        public static string AllocationRequestDetailInformationsContentSubTitle1 {
            get {
                return ResourceManager.GetString("AllocationRequestDetailInformationsContentSubTitle1", resourceCulture);
            }
        }
        
        public static string AllocationRequestDetailInformationsContentSubTitle2 {
            get {
                return ResourceManager.GetString("AllocationRequestDetailInformationsContentSubTitle2", resourceCulture);
            }
        }
        
        public static string AllocationRequestDetailInformationsContentTitle {
            get {
                return ResourceManager.GetString("AllocationRequestDetailInformationsContentTitle", resourceCulture);
            }
        }
        
        public static string AllocationRequestEndOfRightConsentAcceptedContentSubTitle {
            get {
                return ResourceManager.GetString("AllocationRequestEndOfRightConsentAcceptedContentSubTitle", resourceCulture);
            }
        }
        
        public static string AllocationRequestEndOfRightConsentAcceptedContentText {
            get {
                return ResourceManager.GetString("AllocationRequestEndOfRightConsentAcceptedContentText", resourceCulture);
            }
        }
        
        public static string AllocationRequestEndOfRightConsentAcceptedContentTitle {
            get {
                return ResourceManager.GetString("AllocationRequestEndOfRightConsentAcceptedContentTitle", resourceCulture);
            }
        }
        
        public static string AllocationRequestEndOfRightConsentAskedButtonText {
            get {
                return ResourceManager.GetString("AllocationRequestEndOfRightConsentAskedButtonText", resourceCulture);
            }
        }
        
        public static string AllocationRequestEndOfRightConsentAskedContentSubTitle {
            get {
                return ResourceManager.GetString("AllocationRequestEndOfRightConsentAskedContentSubTitle", resourceCulture);
            }
        }
        
        public static string AllocationRequestEndOfRightConsentAskedContentText {
            get {
                return ResourceManager.GetString("AllocationRequestEndOfRightConsentAskedContentText", resourceCulture);
            }
        }
        
        public static string AllocationRequestEndOfRightConsentAskedContentTitle {
            get {
                return ResourceManager.GetString("AllocationRequestEndOfRightConsentAskedContentTitle", resourceCulture);
            }
        }
        
        public static string AllocationRequestEndOfRightConsentAskedErrorText {
            get {
                return ResourceManager.GetString("AllocationRequestEndOfRightConsentAskedErrorText", resourceCulture);
            }
        }
        
        public static string AllocationRequestEndOfRightConsentAskedRetryButtonText {
            get {
                return ResourceManager.GetString("AllocationRequestEndOfRightConsentAskedRetryButtonText", resourceCulture);
            }
        }
        
        public static string AllocationRequestEndOfRightConsentPassedAskedContentSubTitle {
            get {
                return ResourceManager.GetString("AllocationRequestEndOfRightConsentPassedAskedContentSubTitle", resourceCulture);
            }
        }
        
        public static string AllocationRequestGoToUploadButton {
            get {
                return ResourceManager.GetString("AllocationRequestGoToUploadButton", resourceCulture);
            }
        }
        
        public static string AllocationRequestStatus0Label {
            get {
                return ResourceManager.GetString("AllocationRequestStatus0Label", resourceCulture);
            }
        }
        
        public static string AllocationRequestStatus1Label {
            get {
                return ResourceManager.GetString("AllocationRequestStatus1Label", resourceCulture);
            }
        }
        
        public static string AllocationRequestStatus2Label {
            get {
                return ResourceManager.GetString("AllocationRequestStatus2Label", resourceCulture);
            }
        }
        
        public static string AllocationRequestStatus3Label {
            get {
                return ResourceManager.GetString("AllocationRequestStatus3Label", resourceCulture);
            }
        }
        
        public static string AllocationRequestStatus4Label {
            get {
                return ResourceManager.GetString("AllocationRequestStatus4Label", resourceCulture);
            }
        }
        
        public static string AllocationRequestStatus5Label {
            get {
                return ResourceManager.GetString("AllocationRequestStatus5Label", resourceCulture);
            }
        }
        
        public static string AllocationRequestStatus6Label {
            get {
                return ResourceManager.GetString("AllocationRequestStatus6Label", resourceCulture);
            }
        }
        
        public static string AllocationRequestStatus7Label {
            get {
                return ResourceManager.GetString("AllocationRequestStatus7Label", resourceCulture);
            }
        }
        
        public static string AllocationRequestStatus8Label {
            get {
                return ResourceManager.GetString("AllocationRequestStatus8Label", resourceCulture);
            }
        }
        
        public static string AllocationRequestWithholdingTaxLabel {
            get {
                return ResourceManager.GetString("AllocationRequestWithholdingTaxLabel", resourceCulture);
            }
        }
        
        public static string AndroidDefaultNotificationChannelName {
            get {
                return ResourceManager.GetString("AndroidDefaultNotificationChannelName", resourceCulture);
            }
        }
        
        public static string AppTitle {
            get {
                return ResourceManager.GetString("AppTitle", resourceCulture);
            }
        }
        
        public static string AttestationDescriptionForCompensationPeriod {
            get {
                return ResourceManager.GetString("AttestationDescriptionForCompensationPeriod", resourceCulture);
            }
        }
        
        public static string AttestationDescriptionForPayment {
            get {
                return ResourceManager.GetString("AttestationDescriptionForPayment", resourceCulture);
            }
        }
        
        public static string AttestationDescriptionForPensionFund {
            get {
                return ResourceManager.GetString("AttestationDescriptionForPensionFund", resourceCulture);
            }
        }
        
        public static string AttestationDescriptionForWithholdingTax {
            get {
                return ResourceManager.GetString("AttestationDescriptionForWithholdingTax", resourceCulture);
            }
        }
        
        public static string AttestationFileNameForCompensationPeriod {
            get {
                return ResourceManager.GetString("AttestationFileNameForCompensationPeriod", resourceCulture);
            }
        }
        
        public static string AttestationFileNameForFrankJob {
            get {
                return ResourceManager.GetString("AttestationFileNameForFrankJob", resourceCulture);
            }
        }
        
        public static string AttestationFileNameForPayment {
            get {
                return ResourceManager.GetString("AttestationFileNameForPayment", resourceCulture);
            }
        }
        
        public static string AttestationFileNameForPensionFund {
            get {
                return ResourceManager.GetString("AttestationFileNameForPensionFund", resourceCulture);
            }
        }
        
        public static string AttestationFileNameForRegistrationPeriod {
            get {
                return ResourceManager.GetString("AttestationFileNameForRegistrationPeriod", resourceCulture);
            }
        }
        
        public static string AttestationFileNameForSituation {
            get {
                return ResourceManager.GetString("AttestationFileNameForSituation", resourceCulture);
            }
        }
        
        public static string AttestationFileNameForTax {
            get {
                return ResourceManager.GetString("AttestationFileNameForTax", resourceCulture);
            }
        }
        
        public static string AttestationFileNameForWithholdingTax {
            get {
                return ResourceManager.GetString("AttestationFileNameForWithholdingTax", resourceCulture);
            }
        }
        
        public static string AttestationLabelForCompensationPeriod {
            get {
                return ResourceManager.GetString("AttestationLabelForCompensationPeriod", resourceCulture);
            }
        }
        
        public static string AttestationLabelForFrankJob {
            get {
                return ResourceManager.GetString("AttestationLabelForFrankJob", resourceCulture);
            }
        }
        
        public static string AttestationLabelForPayment {
            get {
                return ResourceManager.GetString("AttestationLabelForPayment", resourceCulture);
            }
        }
        
        public static string AttestationLabelForPensionFund {
            get {
                return ResourceManager.GetString("AttestationLabelForPensionFund", resourceCulture);
            }
        }
        
        public static string AttestationLabelForRegistrationPeriod {
            get {
                return ResourceManager.GetString("AttestationLabelForRegistrationPeriod", resourceCulture);
            }
        }
        
        public static string AttestationLabelForSituation {
            get {
                return ResourceManager.GetString("AttestationLabelForSituation", resourceCulture);
            }
        }
        
        public static string AttestationLabelForTax {
            get {
                return ResourceManager.GetString("AttestationLabelForTax", resourceCulture);
            }
        }
        
        public static string AttestationLabelForWithholdingTax {
            get {
                return ResourceManager.GetString("AttestationLabelForWithholdingTax", resourceCulture);
            }
        }
        
        public static string AttestationsCompensationPeriodHelpPopupMessage {
            get {
                return ResourceManager.GetString("AttestationsCompensationPeriodHelpPopupMessage", resourceCulture);
            }
        }
        
        public static string AttestationsCompensationPeriodHelpPopupTitle {
            get {
                return ResourceManager.GetString("AttestationsCompensationPeriodHelpPopupTitle", resourceCulture);
            }
        }
        
        public static string AttestationsConfirmationGoToAttestationsListButton {
            get {
                return ResourceManager.GetString("AttestationsConfirmationGoToAttestationsListButton", resourceCulture);
            }
        }
        
        public static string AttestationsConfirmationGoToHomeButton {
            get {
                return ResourceManager.GetString("AttestationsConfirmationGoToHomeButton", resourceCulture);
            }
        }
        
        public static string AttestationsConfirmationText {
            get {
                return ResourceManager.GetString("AttestationsConfirmationText", resourceCulture);
            }
        }
        
        public static string AttestationsConfirmationTextComplementary {
            get {
                return ResourceManager.GetString("AttestationsConfirmationTextComplementary", resourceCulture);
            }
        }
        
        public static string AttestationsConfirmationTitle {
            get {
                return ResourceManager.GetString("AttestationsConfirmationTitle", resourceCulture);
            }
        }
        
        public static string AttestationsFrankJobPopupMessage {
            get {
                return ResourceManager.GetString("AttestationsFrankJobPopupMessage", resourceCulture);
            }
        }
        
        public static string AttestationsFrankJobPopupTitle {
            get {
                return ResourceManager.GetString("AttestationsFrankJobPopupTitle", resourceCulture);
            }
        }
        
        public static string AttestationsListInformationLabel {
            get {
                return ResourceManager.GetString("AttestationsListInformationLabel", resourceCulture);
            }
        }
        
        public static string AttestationsListTitle {
            get {
                return ResourceManager.GetString("AttestationsListTitle", resourceCulture);
            }
        }
        
        public static string AttestationsPaymentHelpPopupMessage {
            get {
                return ResourceManager.GetString("AttestationsPaymentHelpPopupMessage", resourceCulture);
            }
        }
        
        public static string AttestationsPaymentHelpPopupTitle {
            get {
                return ResourceManager.GetString("AttestationsPaymentHelpPopupTitle", resourceCulture);
            }
        }
        
        public static string AttestationsPDFButtonLabel {
            get {
                return ResourceManager.GetString("AttestationsPDFButtonLabel", resourceCulture);
            }
        }
        
        public static string AttestationsPensionFundPopupMessage {
            get {
                return ResourceManager.GetString("AttestationsPensionFundPopupMessage", resourceCulture);
            }
        }
        
        public static string AttestationsPensionFundPopupTitle {
            get {
                return ResourceManager.GetString("AttestationsPensionFundPopupTitle", resourceCulture);
            }
        }
        
        public static string AttestationsPostButtonLabel {
            get {
                return ResourceManager.GetString("AttestationsPostButtonLabel", resourceCulture);
            }
        }
        
        public static string AttestationsPostOnlyButtonLabel {
            get {
                return ResourceManager.GetString("AttestationsPostOnlyButtonLabel", resourceCulture);
            }
        }
        
        public static string AttestationsRegistrationPeriodPopupMessage {
            get {
                return ResourceManager.GetString("AttestationsRegistrationPeriodPopupMessage", resourceCulture);
            }
        }
        
        public static string AttestationsRegistrationPeriodPopupTitle {
            get {
                return ResourceManager.GetString("AttestationsRegistrationPeriodPopupTitle", resourceCulture);
            }
        }
        
        public static string AttestationsSendByPostConfirmationPopupButtonCancel {
            get {
                return ResourceManager.GetString("AttestationsSendByPostConfirmationPopupButtonCancel", resourceCulture);
            }
        }
        
        public static string AttestationsSendByPostConfirmationPopupButtonOk {
            get {
                return ResourceManager.GetString("AttestationsSendByPostConfirmationPopupButtonOk", resourceCulture);
            }
        }
        
        public static string AttestationsSendByPostConfirmationPopupMessage {
            get {
                return ResourceManager.GetString("AttestationsSendByPostConfirmationPopupMessage", resourceCulture);
            }
        }
        
        public static string AttestationsSendByPostConfirmationPopupTitle {
            get {
                return ResourceManager.GetString("AttestationsSendByPostConfirmationPopupTitle", resourceCulture);
            }
        }
        
        public static string AttestationsSimpleFunctionalErrorPopupButton {
            get {
                return ResourceManager.GetString("AttestationsSimpleFunctionalErrorPopupButton", resourceCulture);
            }
        }
        
        public static string AttestationsSimpleFunctionalErrorPopupMessage {
            get {
                return ResourceManager.GetString("AttestationsSimpleFunctionalErrorPopupMessage", resourceCulture);
            }
        }
        
        public static string AttestationsSimpleFunctionalErrorPopupTitle {
            get {
                return ResourceManager.GetString("AttestationsSimpleFunctionalErrorPopupTitle", resourceCulture);
            }
        }
        
        public static string AttestationsSimplePostOnlyText {
            get {
                return ResourceManager.GetString("AttestationsSimplePostOnlyText", resourceCulture);
            }
        }
        
        public static string AttestationsSimplePostOnlyTextComplementary {
            get {
                return ResourceManager.GetString("AttestationsSimplePostOnlyTextComplementary", resourceCulture);
            }
        }
        
        public static string AttestationsSimpleText {
            get {
                return ResourceManager.GetString("AttestationsSimpleText", resourceCulture);
            }
        }
        
        public static string AttestationsSimpleTextComplementary {
            get {
                return ResourceManager.GetString("AttestationsSimpleTextComplementary", resourceCulture);
            }
        }
        
        public static string AttestationsSituationPopupMessage {
            get {
                return ResourceManager.GetString("AttestationsSituationPopupMessage", resourceCulture);
            }
        }
        
        public static string AttestationsSituationPopupTitle {
            get {
                return ResourceManager.GetString("AttestationsSituationPopupTitle", resourceCulture);
            }
        }
        
        public static string AttestationsTaxPopupMessage {
            get {
                return ResourceManager.GetString("AttestationsTaxPopupMessage", resourceCulture);
            }
        }
        
        public static string AttestationsTaxPopupTitle {
            get {
                return ResourceManager.GetString("AttestationsTaxPopupTitle", resourceCulture);
            }
        }
        
        public static string AttestationsTechnicalErrorPopupButton {
            get {
                return ResourceManager.GetString("AttestationsTechnicalErrorPopupButton", resourceCulture);
            }
        }
        
        public static string AttestationsTechnicalErrorPopupMessage {
            get {
                return ResourceManager.GetString("AttestationsTechnicalErrorPopupMessage", resourceCulture);
            }
        }
        
        public static string AttestationsTechnicalErrorPopupTitle {
            get {
                return ResourceManager.GetString("AttestationsTechnicalErrorPopupTitle", resourceCulture);
            }
        }
        
        public static string AttestationsWithHoldingTaxPageTitle {
            get {
                return ResourceManager.GetString("AttestationsWithHoldingTaxPageTitle", resourceCulture);
            }
        }
        
        public static string AttestationsWithholdingTaxPeriodChoiceLabel {
            get {
                return ResourceManager.GetString("AttestationsWithholdingTaxPeriodChoiceLabel", resourceCulture);
            }
        }
        
        public static string AttestationsWithholdingTaxPeriodMessage {
            get {
                return ResourceManager.GetString("AttestationsWithholdingTaxPeriodMessage", resourceCulture);
            }
        }
        
        public static string AttestationsWithholdingTaxPopupMessage {
            get {
                return ResourceManager.GetString("AttestationsWithholdingTaxPopupMessage", resourceCulture);
            }
        }
        
        public static string AttestationsWithholdingTaxPopupTitle {
            get {
                return ResourceManager.GetString("AttestationsWithholdingTaxPopupTitle", resourceCulture);
            }
        }
        
        public static string AttestationsWithholdingTaxNotWithinOneYearErrorMessage {
            get {
                return ResourceManager.GetString("AttestationsWithholdingTaxNotWithinOneYearErrorMessage", resourceCulture);
            }
        }
        
        public static string AttestationsWithPeriodCompensationTitle {
            get {
                return ResourceManager.GetString("AttestationsWithPeriodCompensationTitle", resourceCulture);
            }
        }
        
        public static string AttestationsWithPeriodFunctionalErrorPopupButton {
            get {
                return ResourceManager.GetString("AttestationsWithPeriodFunctionalErrorPopupButton", resourceCulture);
            }
        }
        
        public static string AttestationsWithPeriodFunctionalErrorPopupMessage {
            get {
                return ResourceManager.GetString("AttestationsWithPeriodFunctionalErrorPopupMessage", resourceCulture);
            }
        }
        
        public static string AttestationsWithPeriodFunctionalErrorPopupTitle {
            get {
                return ResourceManager.GetString("AttestationsWithPeriodFunctionalErrorPopupTitle", resourceCulture);
            }
        }
        
        public static string AttestationsWithPeriodItem {
            get {
                return ResourceManager.GetString("AttestationsWithPeriodItem", resourceCulture);
            }
        }
        
        public static string AttestationsWithPeriodItemEndMonthLabel {
            get {
                return ResourceManager.GetString("AttestationsWithPeriodItemEndMonthLabel", resourceCulture);
            }
        }
        
        public static string AttestationsWithPeriodItemStartMonthLabel {
            get {
                return ResourceManager.GetString("AttestationsWithPeriodItemStartMonthLabel", resourceCulture);
            }
        }
        
        public static string AttestationsWithPeriodLastPaymentItem {
            get {
                return ResourceManager.GetString("AttestationsWithPeriodLastPaymentItem", resourceCulture);
            }
        }
        
        public static string AttestationsWithPeriodLastYearItem {
            get {
                return ResourceManager.GetString("AttestationsWithPeriodLastYearItem", resourceCulture);
            }
        }
        
        public static string AttestationsWithPeriodMessage {
            get {
                return ResourceManager.GetString("AttestationsWithPeriodMessage", resourceCulture);
            }
        }
        
        public static string AttestationsWithPeriodNotGoodDateOrder {
            get {
                return ResourceManager.GetString("AttestationsWithPeriodNotGoodDateOrder", resourceCulture);
            }
        }
        
        public static string AttestationsWithPeriodNotSelectedPopupTitle {
            get {
                return ResourceManager.GetString("AttestationsWithPeriodNotSelectedPopupTitle", resourceCulture);
            }
        }
        
        public static string AttestationsWithPeriodOneMonthItem {
            get {
                return ResourceManager.GetString("AttestationsWithPeriodOneMonthItem", resourceCulture);
            }
        }
        
        public static string AttestationsWithPeriodOneYearItem {
            get {
                return ResourceManager.GetString("AttestationsWithPeriodOneYearItem", resourceCulture);
            }
        }
        
        public static string AttestationsWithPeriodPaymentTitle {
            get {
                return ResourceManager.GetString("AttestationsWithPeriodPaymentTitle", resourceCulture);
            }
        }
        
        public static string AttestationsWithPeriodPeriodChoiceLabel {
            get {
                return ResourceManager.GetString("AttestationsWithPeriodPeriodChoiceLabel", resourceCulture);
            }
        }
        
        public static string AuthFilterFailedAuthPopupMessage {
            get {
                return ResourceManager.GetString("AuthFilterFailedAuthPopupMessage", resourceCulture);
            }
        }
        
        public static string AuthFilterFailedAuthPopupOkButton {
            get {
                return ResourceManager.GetString("AuthFilterFailedAuthPopupOkButton", resourceCulture);
            }
        }
    }
}
