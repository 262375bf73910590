namespace prinevio.Sources.Res {
    // Properties the code reads that the other AppResources pieces do not declare; the texts are
    // in AppResources.resx like the others.
    public partial class AppResources {
        public static string AgenciesCategoryAllLabel {
            get {
                return ResourceManager.GetString("AgenciesCategoryAllLabel", resourceCulture);
            }
        }
        
        public static string AgenciesCategoryCinemaLabel {
            get {
                return ResourceManager.GetString("AgenciesCategoryCinemaLabel", resourceCulture);
            }
        }
        
        public static string AgenciesCategoryExecutiveLabel {
            get {
                return ResourceManager.GetString("AgenciesCategoryExecutiveLabel", resourceCulture);
            }
        }
        
        public static string AgenciesCategoryGeneralLabel {
            get {
                return ResourceManager.GetString("AgenciesCategoryGeneralLabel", resourceCulture);
            }
        }
        
        public static string AgenciesCategoryOtherLabel {
            get {
                return ResourceManager.GetString("AgenciesCategoryOtherLabel", resourceCulture);
            }
        }
        
        public static string AgencyAddFavoritesConfirmLabel {
            get {
                return ResourceManager.GetString("AgencyAddFavoritesConfirmLabel", resourceCulture);
            }
        }
        
        public static string AgencyDetailAddToFavoriteHelpTitle {
            get {
                return ResourceManager.GetString("AgencyDetailAddToFavoriteHelpTitle", resourceCulture);
            }
        }
        
        public static string AgencyDetailMeetingHourLabel {
            get {
                return ResourceManager.GetString("AgencyDetailMeetingHourLabel", resourceCulture);
            }
        }
        
        public static string AgencyDetailTitle {
            get {
                return ResourceManager.GetString("AgencyDetailTitle", resourceCulture);
            }
        }
        
        public static string AgencyRemoveFavoritesConfirmLabel {
            get {
                return ResourceManager.GetString("AgencyRemoveFavoritesConfirmLabel", resourceCulture);
            }
        }
        
        public static string AgencyUpdateFavoritesConfirmLabel {
            get {
                return ResourceManager.GetString("AgencyUpdateFavoritesConfirmLabel", resourceCulture);
            }
        }
        
        public static string AgentMailActionSheetTitle {
            get {
                return ResourceManager.GetString("AgentMailActionSheetTitle", resourceCulture);
            }
        }
        
        public static string AttestationFileNameForFinanceLaw {
            get {
                return ResourceManager.GetString("AttestationFileNameForFinanceLaw", resourceCulture);
            }
        }
        
        public static string AttestationFileNameForLastPayment {
            get {
                return ResourceManager.GetString("AttestationFileNameForLastPayment", resourceCulture);
            }
        }
        
        public static string AttestationLabelForFinanceLaw {
            get {
                return ResourceManager.GetString("AttestationLabelForFinanceLaw", resourceCulture);
            }
        }
        
        public static string AttestationsFinanceLawPopupMessage {
            get {
                return ResourceManager.GetString("AttestationsFinanceLawPopupMessage", resourceCulture);
            }
        }
        
        public static string AttestationsFinanceLawPopupTitle {
            get {
                return ResourceManager.GetString("AttestationsFinanceLawPopupTitle", resourceCulture);
            }
        }
        
        public static string AutocompletionAgenciesLocationNotFoundPopupButton {
            get {
                return ResourceManager.GetString("AutocompletionAgenciesLocationNotFoundPopupButton", resourceCulture);
            }
        }
        
        public static string AutocompletionAgenciesLocationNotFoundPopupMessage {
            get {
                return ResourceManager.GetString("AutocompletionAgenciesLocationNotFoundPopupMessage", resourceCulture);
            }
        }
        
        public static string AutocompletionAgenciesLocationNotFoundPopupTitle {
            get {
                return ResourceManager.GetString("AutocompletionAgenciesLocationNotFoundPopupTitle", resourceCulture);
            }
        }
        
        public static string AutocompletionAgenciesLocationNotSelectedPopupButton {
            get {
                return ResourceManager.GetString("AutocompletionAgenciesLocationNotSelectedPopupButton", resourceCulture);
            }
        }
        
        public static string AutocompletionAgenciesLocationNotSelectedPopupMessage {
            get {
                return ResourceManager.GetString("AutocompletionAgenciesLocationNotSelectedPopupMessage", resourceCulture);
            }
        }
        
        public static string AutocompletionAgenciesLocationNotSelectedPopupTitle {
            get {
                return ResourceManager.GetString("AutocompletionAgenciesLocationNotSelectedPopupTitle", resourceCulture);
            }
        }
        
        public static string CompensationNoDebtsPopupButton {
            get {
                return ResourceManager.GetString("CompensationNoDebtsPopupButton", resourceCulture);
            }
        }
        
        public static string CompensationNoDebtsPopupMessage {
            get {
                return ResourceManager.GetString("CompensationNoDebtsPopupMessage", resourceCulture);
            }
        }
        
        public static string CompensationNoDebtsPopupTitle {
            get {
                return ResourceManager.GetString("CompensationNoDebtsPopupTitle", resourceCulture);
            }
        }
        
        public static string CompensationPaymentsNoHistoricPopupButton {
            get {
                return ResourceManager.GetString("CompensationPaymentsNoHistoricPopupButton", resourceCulture);
            }
        }
        
        public static string CompensationPaymentsNoHistoricPopupMessage {
            get {
                return ResourceManager.GetString("CompensationPaymentsNoHistoricPopupMessage", resourceCulture);
            }
        }
        
        public static string CompensationPaymentsNoHistoricPopupTitle {
            get {
                return ResourceManager.GetString("CompensationPaymentsNoHistoricPopupTitle", resourceCulture);
            }
        }
        
        public static string ConnexionSecondaryLink {
            get {
                return ResourceManager.GetString("ConnexionSecondaryLink", resourceCulture);
            }
        }
        
        public static string ConnexionSecondaryText {
            get {
                return ResourceManager.GetString("ConnexionSecondaryText", resourceCulture);
            }
        }
        
        public static string GiveOpinionMailComposerContact {
            get {
                return ResourceManager.GetString("GiveOpinionMailComposerContact", resourceCulture);
            }
        }
        
        public static string HomeMyOffersAlreadyOwnLargeTitle {
            get {
                return ResourceManager.GetString("HomeMyOffersAlreadyOwnLargeTitle", resourceCulture);
            }
        }
        
        public static string HomeMyOffersAlreadyOwnTitle {
            get {
                return ResourceManager.GetString("HomeMyOffersAlreadyOwnTitle", resourceCulture);
            }
        }
        
        public static string HomeMyOffersDownloadAppLabel {
            get {
                return ResourceManager.GetString("HomeMyOffersDownloadAppLabel", resourceCulture);
            }
        }
        
        public static string HomeMyOffersDownloadAppLargeLabel {
            get {
                return ResourceManager.GetString("HomeMyOffersDownloadAppLargeLabel", resourceCulture);
            }
        }
        
        public static string HomeMyOffersLargeTitle {
            get {
                return ResourceManager.GetString("HomeMyOffersLargeTitle", resourceCulture);
            }
        }
        
        public static string HomeMyOffersOpenAppLabel {
            get {
                return ResourceManager.GetString("HomeMyOffersOpenAppLabel", resourceCulture);
            }
        }
        
        public static string HomeMyOffersOpenAppLargeLabel {
            get {
                return ResourceManager.GetString("HomeMyOffersOpenAppLargeLabel", resourceCulture);
            }
        }
        
        public static string HomeMyOffersTitle {
            get {
                return ResourceManager.GetString("HomeMyOffersTitle", resourceCulture);
            }
        }
        
        public static string MapPinSeeMore {
            get {
                return ResourceManager.GetString("MapPinSeeMore", resourceCulture);
            }
        }
        
        public static string OnboardingPage2Description {
            get {
                return ResourceManager.GetString("OnboardingPage2Description", resourceCulture);
            }
        }
        
        public static string OnboardingPage2Title {
            get {
                return ResourceManager.GetString("OnboardingPage2Title", resourceCulture);
            }
        }
        
        public static string OnboardingPage3Description {
            get {
                return ResourceManager.GetString("OnboardingPage3Description", resourceCulture);
            }
        }
        
        public static string OnboardingPage3Title {
            get {
                return ResourceManager.GetString("OnboardingPage3Title", resourceCulture);
            }
        }
        
        public static string OnboardingPage4Description {
            get {
                return ResourceManager.GetString("OnboardingPage4Description", resourceCulture);
            }
        }
        
        public static string OnboardingPage4Title {
            get {
                return ResourceManager.GetString("OnboardingPage4Title", resourceCulture);
            }
        }
        
        public static string OnboardingPage5Description {
            get {
                return ResourceManager.GetString("OnboardingPage5Description", resourceCulture);
            }
        }
        
        public static string OnboardingPage5Title {
            get {
                return ResourceManager.GetString("OnboardingPage5Title", resourceCulture);
            }
        }
        
        public static string OnboardingPage6Description {
            get {
                return ResourceManager.GetString("OnboardingPage6Description", resourceCulture);
            }
        }
        
        public static string OnboardingPage6Title {
            get {
                return ResourceManager.GetString("OnboardingPage6Title", resourceCulture);
            }
        }
        
        public static string OnboardingPage7Description {
            get {
                return ResourceManager.GetString("OnboardingPage7Description", resourceCulture);
            }
        }
        
        public static string OnboardingPage7Title {
            get {
                return ResourceManager.GetString("OnboardingPage7Title", resourceCulture);
            }
        }
        
        public static string OnboardingPage8Description {
            get {
                return ResourceManager.GetString("OnboardingPage8Description", resourceCulture);
            }
        }
        
        public static string OnboardingPage8Title {
            get {
                return ResourceManager.GetString("OnboardingPage8Title", resourceCulture);
            }
        }
        
        public static string OnboardingPage9Description {
            get {
                return ResourceManager.GetString("OnboardingPage9Description", resourceCulture);
            }
        }
        
        public static string OnboardingPage9Title {
            get {
                return ResourceManager.GetString("OnboardingPage9Title", resourceCulture);
            }
        }
        
        public static string OnboardingUpdatePage1FirstMessage {
            get {
                return ResourceManager.GetString("OnboardingUpdatePage1FirstMessage", resourceCulture);
            }
        }
        
        public static string OnboardingUpdatePage1SecondMessage {
            get {
                return ResourceManager.GetString("OnboardingUpdatePage1SecondMessage", resourceCulture);
            }
        }
        
        public static string PopupEraseFavoritesAgencyCancelButton {
            get {
                return ResourceManager.GetString("PopupEraseFavoritesAgencyCancelButton", resourceCulture);
            }
        }
        
        public static string PopupEraseFavoritesAgencyMessage {
            get {
                return ResourceManager.GetString("PopupEraseFavoritesAgencyMessage", resourceCulture);
            }
        }
        
        public static string PopupEraseFavoritesAgencyOkButton {
            get {
                return ResourceManager.GetString("PopupEraseFavoritesAgencyOkButton", resourceCulture);
            }
        }
        
        public static string PopupEraseFavoritesAgencyTitle {
            get {
                return ResourceManager.GetString("PopupEraseFavoritesAgencyTitle", resourceCulture);
            }
        }
        
        public static string PopupRemoveFavoritesAgencyCancelButton {
            get {
                return ResourceManager.GetString("PopupRemoveFavoritesAgencyCancelButton", resourceCulture);
            }
        }
        
        public static string PopupRemoveFavoritesAgencyMessage {
            get {
                return ResourceManager.GetString("PopupRemoveFavoritesAgencyMessage", resourceCulture);
            }
        }
        
        public static string PopupRemoveFavoritesAgencyOkButton {
            get {
                return ResourceManager.GetString("PopupRemoveFavoritesAgencyOkButton", resourceCulture);
            }
        }
        
        public static string PopupRemoveFavoritesAgencyTitle {
            get {
                return ResourceManager.GetString("PopupRemoveFavoritesAgencyTitle", resourceCulture);
            }
        }
        
        public static string PopupStatusUpdateDocumentRequestedLaterButton {
            get {
                return ResourceManager.GetString("PopupStatusUpdateDocumentRequestedLaterButton", resourceCulture);
            }
        }
        
        public static string PopupStatusUpdateDocumentRequestedMessage {
            get {
                return ResourceManager.GetString("PopupStatusUpdateDocumentRequestedMessage", resourceCulture);
            }
        }
        
        public static string PopupStatusUpdateDocumentRequestedOkButton {
            get {
                return ResourceManager.GetString("PopupStatusUpdateDocumentRequestedOkButton", resourceCulture);
            }
        }
        
        public static string PopupStatusUpdateDocumentRequestedTitle {
            get {
                return ResourceManager.GetString("PopupStatusUpdateDocumentRequestedTitle", resourceCulture);
            }
        }
        
        public static string PromotePartnerAppDownloadButton {
            get {
                return ResourceManager.GetString("PromotePartnerAppDownloadButton", resourceCulture);
            }
        }
        
        public static string PromotePartnerAppLabel1 {
            get {
                return ResourceManager.GetString("PromotePartnerAppLabel1", resourceCulture);
            }
        }
        
        public static string PromotePartnerAppLabel2 {
            get {
                return ResourceManager.GetString("PromotePartnerAppLabel2", resourceCulture);
            }
        }
        
        public static string PromotePartnerAppLabel3 {
            get {
                return ResourceManager.GetString("PromotePartnerAppLabel3", resourceCulture);
            }
        }
        
        public static string PromotePartnerAppOpenButton {
            get {
                return ResourceManager.GetString("PromotePartnerAppOpenButton", resourceCulture);
            }
        }
        
        public static string PromotePartnerAppPeEventLabel1 {
            get {
                return ResourceManager.GetString("PromotePartnerAppPeEventLabel1", resourceCulture);
            }
        }
        
        public static string PromotePartnerAppPeEventLabel2 {
            get {
                return ResourceManager.GetString("PromotePartnerAppPeEventLabel2", resourceCulture);
            }
        }
        
        public static string PromotePartnerAppPeEventLabel3 {
            get {
                return ResourceManager.GetString("PromotePartnerAppPeEventLabel3", resourceCulture);
            }
        }
        
        public static string PromotePartnerAppPeEventTitle {
            get {
                return ResourceManager.GetString("PromotePartnerAppPeEventTitle", resourceCulture);
            }
        }
        
        public static string PromotePartnerAppTitle {
            get {
                return ResourceManager.GetString("PromotePartnerAppTitle", resourceCulture);
            }
        }
        
        public static string RatingPopupCancelButton {
            get {
                return ResourceManager.GetString("RatingPopupCancelButton", resourceCulture);
            }
        }
        
        public static string RatingPopupGiveOpinionButton {
            get {
                return ResourceManager.GetString("RatingPopupGiveOpinionButton", resourceCulture);
            }
        }
        
        public static string RatingPopupMessage {
            get {
                return ResourceManager.GetString("RatingPopupMessage", resourceCulture);
            }
        }
        
        public static string RatingPopupOkButton {
            get {
                return ResourceManager.GetString("RatingPopupOkButton", resourceCulture);
            }
        }
        
        public static string RatingPopupTitle {
            get {
                return ResourceManager.GetString("RatingPopupTitle", resourceCulture);
            }
        }
        
        public static string StatusChangeConfirmationPageText {
            get {
                return ResourceManager.GetString("StatusChangeConfirmationPageText", resourceCulture);
            }
        }
        
        public static string StatusChangeConfirmationPageTextTitle {
            get {
                return ResourceManager.GetString("StatusChangeConfirmationPageTextTitle", resourceCulture);
            }
        }
        
        public static string StatusChangeConfirmationPageTitle {
            get {
                return ResourceManager.GetString("StatusChangeConfirmationPageTitle", resourceCulture);
            }
        }
        
        public static string StatusChangeConfirmationUploadText {
            get {
                return ResourceManager.GetString("StatusChangeConfirmationUploadText", resourceCulture);
            }
        }
        
        public static string StatusUpdateConfirmationPdfErrorPopupMessage {
            get {
                return ResourceManager.GetString("StatusUpdateConfirmationPdfErrorPopupMessage", resourceCulture);
            }
        }
        
        public static string StatusUpdateConfirmationPdfErrorPopupOkButton {
            get {
                return ResourceManager.GetString("StatusUpdateConfirmationPdfErrorPopupOkButton", resourceCulture);
            }
        }
        
        public static string StatusUpdateConfirmationPdfErrorPopupTitle {
            get {
                return ResourceManager.GetString("StatusUpdateConfirmationPdfErrorPopupTitle", resourceCulture);
            }
        }
        
        public static string StatusUpdateConfirmationTitle {
            get {
                return ResourceManager.GetString("StatusUpdateConfirmationTitle", resourceCulture);
            }
        }
        
        public static string StatusUpdateTrainingWithEventsQuestionLabel {
            get {
                return ResourceManager.GetString("StatusUpdateTrainingWithEventsQuestionLabel", resourceCulture);
            }
        }
        
        public static string StatusUpdateTrainingWithoutEventsQuestionLabel {
            get {
                return ResourceManager.GetString("StatusUpdateTrainingWithoutEventsQuestionLabel", resourceCulture);
            }
        }
        
        public static string StatusUpdateWithEventConfirmationAddressLabel {
            get {
                return ResourceManager.GetString("StatusUpdateWithEventConfirmationAddressLabel", resourceCulture);
            }
        }
        
        public static string StatusUpdateWithEventConfirmationWarningAttachement1Label {
            get {
                return ResourceManager.GetString("StatusUpdateWithEventConfirmationWarningAttachement1Label", resourceCulture);
            }
        }
        
        public static string StatusUpdateWithEventConfirmationWarningAttachement2Label {
            get {
                return ResourceManager.GetString("StatusUpdateWithEventConfirmationWarningAttachement2Label", resourceCulture);
            }
        }
        
        public static string StatusUpdateWithoutEventConfirmationLabel {
            get {
                return ResourceManager.GetString("StatusUpdateWithoutEventConfirmationLabel", resourceCulture);
            }
        }
        
        public static string StatusUpdateWithoutEventsInformationsTitle {
            get {
                return ResourceManager.GetString("StatusUpdateWithoutEventsInformationsTitle", resourceCulture);
            }
        }
    }
}
